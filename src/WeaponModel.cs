/*
 * Marker for the weapon's quad; Weapon creates and positions it.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponModel : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
