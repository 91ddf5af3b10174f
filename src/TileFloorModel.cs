using System;
using UnityEngine;

/// <summary>
/// Links a floor model back to its Tile.
/// </summary>
[Serializable]
public class TileFloorModel : MonoBehaviour
{
    public Tile owner;

    public virtual void init(Tile t)
    {
        // Linked back to its tile, and made its child centred on it.
        owner = t;
        transform.parent = t.transform;
        transform.position = t.transform.position;
    }
}
