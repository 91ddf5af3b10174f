using System;
using UnityEngine;

/// <summary>
/// Holds the CharacterModel that the camera and monsters read.
/// </summary>
[Serializable]
public class Character : MonoBehaviour
{
    public CharacterModel model;
}
