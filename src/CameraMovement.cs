/*
 * Moves the camera in step with the character: it holds the same movement, rotation, speed and
 * dash flags as CharacterModel, which sets them on key presses, and applies the same per-frame
 * translations and rotations to the camera's own transform. Start places the camera 10 units back
 * on z and finds the GameManager on its parent.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CameraMovement : MonoBehaviour
{

    // Public variables
    public object target;

    public GameManager Manager;

    public bool started;

    public CharacterModel character;

    public bool moveN;

    public bool moveW;

    public bool moveS;

    public bool moveE;

    public bool rotateL;

    public bool rotateR;

    public int speed;

    public bool rolling;

    public virtual void Start()
    {
        transform.position = new Vector3(0, 0, -10);
        // Needs a parent holding a GameManager whose character has already been built, since the
        // next line reads its model.
        Manager = (GameManager)transform.parent.GetComponent(typeof(GameManager));
        character = Manager.character.model;
        speed = 1;
    }

    public virtual void Update()
    {
        // While dashing only the forward push applies, matching CharacterModel, so the camera
        // keeps pace at the dash speed (10 units per second).
        if (rolling)
            gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
        else
        {
            if (rotateR)
                gameObject.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 160 * speed));

            if (rotateL)
                gameObject.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 160 * speed));

            if (moveN)
                gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);

            if (moveE)
                gameObject.transform.Translate(Vector3.right * Time.deltaTime * speed);

            if (moveS)
                gameObject.transform.Translate(Vector3.down * Time.deltaTime * speed);

            if (moveW)
                gameObject.transform.Translate(Vector3.left * Time.deltaTime * speed);
        }
    }
}
