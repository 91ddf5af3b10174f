using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Holds a quad model with a trigger collider for floor tiles.
/// </summary>
[Serializable]
public class Tile : MonoBehaviour
{

    // Public variables
    public TileFloorModel model;

    public GameObject modelObject;

    public BoxCollider box;

    public virtual void init(string type)
    {
        // Create a gameobject, which will then be given the specific Tile Script and be given different properties
        modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        // The quad's own collider is disabled and the object kept inactive while components are
        // added and wired up.
        modelObject.collider.enabled = false;
        modelObject.SetActive(false);
        // Give a new component (Tile Script), with a box collider
        model = ((TileFloorModel)modelObject.AddComponent("TileFloorModel"));
        box = ((BoxCollider)modelObject.AddComponent("BoxCollider"));
        // Setup the box collider to be square, and mark it as a trigger instead of an actual physical object
        box.center = model.transform.position;
        box.size = new Vector3(1, 1, 1);
        // As a trigger the 1x1x1 box reports overlaps without blocking movement.
        box.isTrigger = true;
        model.init(this);
        // Reactivated only after model.init so the tile is complete once live.
        modelObject.SetActive(true);
    }
}
