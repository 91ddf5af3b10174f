using System;
using UnityEngine;

/// <summary>
/// Links a weapon to its owner character and model.
/// </summary>
[Serializable]
public class Weapon : MonoBehaviour
{
    public Character owner;

    public WeaponModel model;
}
