using System;
using UnityEngine;

/// <summary>
/// Has no behaviour of its own here.
/// </summary>
[Serializable]
public class ColorCircle : MonoBehaviour
{
    public virtual void Update()
    {
    }
}
