/*
 * Holds a reference to a gemModel and has no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class gem : MonoBehaviour
{
    public gemModel model;
}
