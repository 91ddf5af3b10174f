/*
 * Animates a gem by gemType using seconds elapsed since Start: 1 spins a full turn per second, 2
 * bobs up to 0.2 units, 3 scales between 0.5 and 1.5, 4 pulses colour. Other values leave it
 * still.
 */
using System;
using UnityEngine;

[Serializable]
public class gemModel : MonoBehaviour
{

    // Public variables
    public int gemType;

    public float clock;

    public virtual void Start()
    {
        clock = 0;
    }

    public virtual void Update()
    {
        clock += Time.deltaTime;
        if (gemType == 1)
            transform.eulerAngles = new Vector3(0, 0, 360f * clock);

        if (gemType == 2)
            transform.localPosition = new Vector3(0, 0.2f * Mathf.Sin(5 * clock), 0);

        if (gemType == 3)
            transform.localScale = new Vector3(1 + 0.5f * Mathf.Sin(3 * clock), 1 + 0.5f * Mathf.Sin(3 * clock), 1);

        if (gemType == 4)
            renderer.material.color = new Color(1 + 0.5f * Mathf.Sin(8 * clock), 1 + 0.5f * Mathf.Sin(8 * clock), 1 + 0.5f * Mathf.Sin(8 * clock));
    }
}
