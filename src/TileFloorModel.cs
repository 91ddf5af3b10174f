using System;
using UnityEngine;

/// <summary>
/// Links a floor model back to its Tile.
/// </summary>
[Serializable]
public class TileFloorModel : MonoBehaviour
{
    public Tile owner;
}
