/*
 * Drives the player's quad from the keyboard and mirrors every change onto the camera. WASD set
 * movement flags and E and Q set rotation flags, and each flag is applied each frame as a
 * translation or rotation scaled by speed. Space starts a half-second dash, but only while the
 * blue flag is on. Walking into an object whose name contains Blue, Red or Yellow toggles the
 * matching flag. Every flag written here is also set by name on the CameraMovement found among the
 * children of Manager's game object, so the camera follows exactly.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CharacterModel : MonoBehaviour
{

    // public variables
    public bool moveN;

    public bool moveW;

    public bool moveS;

    public bool moveE;

    /// <summary>
    /// Typed as object, so every use goes through runtime property lookups rather than compiled
    /// member access.
    /// </summary>
    public object Manager;

    public bool rotateL;

    public bool rotateR;

    public int speed;

    public bool blue;

    public bool red;

    public bool yellow;

    public bool rolling;

    /// <summary>
    /// Seconds spent in the current dash; space resets it to 0 and the dash ends once it reaches
    /// 0.5.
    /// </summary>
    public float rollTimer;

    public virtual void Start()
    {
        speed = 1;
        blue = false;
        red = false;
        yellow = false;
        rolling = false;
    }

    public virtual void Update()
    {
        //if currently rolling, check roll timer. If done rolling, reset variables.
        if (rolling)
        {
            // Movement during a dash is only along the model's local up, at the raised speed: 10
            // units per second for about 0.5 seconds, roughly 5 units.
            rollTimer += Time.deltaTime;
            transform.Translate(Vector3.up * Time.deltaTime * speed);
            // The check follows the move, so the last dash frame still moves at speed 10 before
            // speed drops back to 1.
            if (rollTimer >= .5f)
            {
                rolling = false;
                renderer.material.color = new Color(1, 1, 1);
                // Finds the CameraMovement under Manager's game object and sets its field by name;
                // each mirrored write repeats this lookup.
                RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
                {
                    typeof(CameraMovement)
                }, typeof(MonoBehaviour)), "rolling", false);
                // Speed returns to 1 here, so the movement block below runs in this same frame at
                // normal speed.
                speed = 1;
                RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
                {
                    typeof(CameraMovement)
                }, typeof(MonoBehaviour)), "speed", 1);
            }
        }
        // For each key, release is checked before press, so a key released and pressed within one
        // frame ends up set.
        if (Input.GetKeyUp("w"))
        {
            moveN = false;
            // Each flag change is written to the camera as well, keeping both transforms moving
            // identically.
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveN", false);
        }
        if (Input.GetKeyDown("w"))
        {
            moveN = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveN", true);
        }
        if (Input.GetKeyUp("a"))
        {
            moveW = false;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveW", false);
        }
        if (Input.GetKeyDown("a"))
        {
            moveW = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveW", true);
        }
        if (Input.GetKeyUp("s"))
        {
            moveS = false;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveS", false);
        }
        if (Input.GetKeyDown("s"))
        {
            moveS = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveS", true);
        }
        if (Input.GetKeyUp("d"))
        {
            moveE = false;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveE", false);
        }
        if (Input.GetKeyDown("d"))
        {
            moveE = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "moveE", true);
        }
        // E and Q lock each other out: while one rotation is active the other key's press and
        // release are ignored, and holding the second key has no effect later until it is pressed
        // again.
        if (Input.GetKeyUp("e") && !rotateR)
        {
            rotateL = false;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "rotateL", false);
        }
        if (Input.GetKeyDown("e") && !rotateR)
        {
            rotateL = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "rotateL", true);
        }
        if (Input.GetKeyUp("q") && !rotateL)
        {
            rotateR = false;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "rotateR", false);
        }
        if (Input.GetKeyDown("q") && !rotateL)
        {
            rotateR = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "rotateR", true);
        }
        // A dash can start only while blue is set; pressing space again mid-dash resets rollTimer
        // and lengthens it.
        if (Input.GetKeyDown("space") && blue)
        {
            // Grey marks the dash; the end of the dash restores white.
            renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
            speed = 10;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "speed", 10);
            // The camera's rolling flag is set too, so it stops reading movement flags and pushes
            // forward at speed 10.
            rolling = true;
            RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
            {
                typeof(CameraMovement)
            }, typeof(MonoBehaviour)), "rolling", true);
            rollTimer = 0;
        }
        // Rotation is 160 degrees per second times speed; at 60 frames per second and speed 1 that
        // is about 2.7 degrees a frame. Movement is along the model's own rotated axes.
        if (!rolling)
        {
            if (rotateR)
                transform.Rotate(new Vector3(0, 0, Time.deltaTime * 160 * speed));

            if (rotateL)
                transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 160 * speed));

            if (moveN)
                transform.Translate(Vector3.up * Time.deltaTime * speed);

            if (moveE)
                transform.Translate(Vector3.right * Time.deltaTime * speed);

            if (moveS)
                transform.Translate(Vector3.down * Time.deltaTime * speed);

            if (moveW)
                transform.Translate(Vector3.left * Time.deltaTime * speed);
        }
    }

    /// <summary>
    /// Fires for trigger contacts; the kinematic body and trigger box come from Character.init.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        // Matches by case-sensitive substring, so a name holding more than one colour word toggles
        // each of them.
        if (col.gameObject.name.Contains("Blue"))
        {
            // Each entry flips the flag, so walking into the same circle twice turns its colour
            // off again.
            if (blue)
                blue = false;
            else
                blue = true;
            // Logs the new state of the flag.
            print(RuntimeServices.op_Addition("Blue: ", (object)blue));
        }
        if (col.gameObject.name.Contains("Red"))
        {
            if (red)
                red = false;
            else
                red = true;
            print(RuntimeServices.op_Addition("Red: ", (object)red));
        }
        if (col.gameObject.name.Contains("Yellow"))
        {
            if (yellow)
                yellow = false;
            else
                yellow = true;
            print(RuntimeServices.op_Addition("Yellow: ", (object)yellow));
        }
    }

    /// <summary>
    /// Clears all six movement and rotation flags on both the model and the camera, leaving a dash
    /// and its speed untouched.
    /// </summary>
    public virtual void stopMovement()
    {
        rotateR = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "rotateR", false);
        rotateL = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "rotateL", false);
        moveE = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "moveE", false);
        moveW = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "moveW", false);
        moveS = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "moveS", false);
        moveN = false;
        RuntimeServices.SetProperty(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(Manager, "gameObject"), "GetComponentInChildren", new object[]
        {
            typeof(CameraMovement)
        }, typeof(MonoBehaviour)), "moveN", false);
    }
}
