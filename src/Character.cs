using System;
using UnityEngine;

/// <summary>
/// Holds the CharacterModel that the camera and monsters read.
/// </summary>
[Serializable]
public class Character : MonoBehaviour
{
    public CharacterModel model;

    public virtual void init(GameManager m)
    {
        GameObject modelObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
        // The quad's own collider gives way to a trigger box, and a kinematic body lets the model receive OnTriggerEnter.
        modelObject.collider.enabled = false;
        model = ((CharacterModel)modelObject.AddComponent("CharacterModel"));
        BoxCollider box = ((BoxCollider)modelObject.AddComponent("BoxCollider"));
        box.size = new Vector3(1, 1, 1);
        box.isTrigger = true;
        ((Rigidbody)modelObject.AddComponent("Rigidbody")).isKinematic = true;
        // White is the tint that the dash restores.
        model.renderer.material.color = new Color(1, 1, 1);
        model.Manager = m;
        model.transform.parent = transform;
        model.transform.position = transform.position;
    }
}
