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

    public virtual void init(Character c)
    {
        owner = c;
        // The model is a quad, a child of the weapon centred on it.
        model = ((WeaponModel)GameObject.CreatePrimitive(PrimitiveType.Quad).AddComponent("WeaponModel"));
        model.transform.parent = transform;
        model.transform.position = transform.position;
    }
}
