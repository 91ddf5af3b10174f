using System;
using UnityEngine;

/// <summary>
/// Has no behaviour of its own here.
/// </summary>
[Serializable]
public class ColorCircle : MonoBehaviour
{
    public virtual void init(int color)
    {
        // 0, 1 and 2 are blue, red and yellow, the order of CharacterModel's flags; it reads the colour word in the name.
        name = new string[] { "Blue", "Red", "Yellow" }[color];
        renderer.material.color = new Color[] { new Color(0, 0, 1), new Color(1, 0, 0), new Color(1, 1, 0) }[color];
        // In a row 3 units apart, 2 units ahead of the character's start, so each is picked up only by walking into it.
        transform.position = new Vector3(3 * color, 2, 0);
    }

    public virtual void Update()
    {
    }
}
