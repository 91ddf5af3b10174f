/*
 * Steers a monster around the character. Only the child model quad turns; the monster object
 * itself moves, along the model's up and right axes, at moveSpeed units per second. Turns run at
 * turnSpeed degrees per second, and every step scales with Time.deltaTime. Each frame
 * circlingBehaviour strafes right, turns toward the hero, then backs off or advances depending on
 * distance.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Monster : MonoBehaviour
{

    // Public variables
    public MonsterModel model;

    public Character hero;

    public float moveSpeed;

    public float turnSpeed;

    public virtual void init(Character c)
    {
        hero = c;
        // The model is a quad, a child of the monster centred on it; only the model turns.
        model = ((MonsterModel)GameObject.CreatePrimitive(PrimitiveType.Quad).AddComponent("MonsterModel"));
        model.transform.parent = transform;
        model.transform.position = transform.position;
        // At these speeds circlingBehaviour(2) settles into an orbit close to 2 units round a still hero.
        moveSpeed = 2;
        turnSpeed = 180;
    }

    public virtual void move()
    {
        this.move(1);
    }

    public virtual void move(float multiplier)
    {
        // Movement is taken from the model's facing, as the parent object never rotates.
        transform.position = transform.position + model.transform.up * Time.deltaTime * moveSpeed * multiplier;
    }

    public virtual void moveBack()
    {
        this.moveBack(1);
    }

    public virtual void moveBack(float multiplier)
    {
        transform.position = transform.position + -1 * model.transform.up * Time.deltaTime * moveSpeed * multiplier;
    }

    public virtual void moveLeft()
    {
        this.moveLeft(1);
    }

    public virtual void moveLeft(float multiplier)
    {
        transform.position = transform.position + -1 * model.transform.right * Time.deltaTime * moveSpeed * multiplier;
    }

    public virtual void moveRight()
    {
        this.moveRight(1);
    }

    public virtual void moveRight(float multiplier)
    {
        transform.position = transform.position + 1 * model.transform.right * Time.deltaTime * moveSpeed * multiplier;
    }

    public virtual void turnRight(float m)
    {
        model.transform.eulerAngles = model.transform.eulerAngles + new Vector3(0, 0, Time.deltaTime * turnSpeed * m * -1);
    }

    public virtual void turnRight()
    {
        this.turnRight(1);
    }

    public virtual void turnLeft(float m)
    {
        model.transform.eulerAngles = model.transform.eulerAngles + new Vector3(0, 0, Time.deltaTime * turnSpeed * m * 1);
    }

    public virtual void turnLeft()
    {
        this.turnLeft(1);
    }

    public virtual float distanceToHero()
    {
        // Measured between the models, because CharacterModel moves its own transform while the
        // Character object stays where it was placed.
        return (Vector3.Magnitude(model.transform.position - hero.model.transform.position));
    }

    public virtual void turnToHero(float multiplier)
    {
        // Points from hero to monster, so angle is the heading facing directly away from the hero,
        // shifted by 90 degrees to suit a quad whose forward is its up axis.
        Vector3 relativePos = model.transform.position - hero.model.transform.position;
        float angle = (Mathf.Atan2(relativePos.y, relativePos.x) * Mathf.Rad2Deg) - 90;
        if (angle < 0)
            angle += 360;
        float dir = -1;
        // Picks the shorter way toward the opposite heading, the hero. Example: hero at the
        // origin, monster at (0, -3) gives angle 180; at z 10, (10 + 180) % 360 = 190 gives dir
        // -1, turning back to 0, while z 350 gives 170 and turns up. Facing the hero exactly, it
        // still turns one step.
        if ((model.transform.eulerAngles.z + (360 - angle)) % 360 < 180)
            dir = 1;
        model.transform.eulerAngles = model.transform.eulerAngles + new Vector3(0, 0, Time.deltaTime * turnSpeed * dir * multiplier);
    }

    public virtual void turnToHero()
    {
        this.turnToHero(1);
    }

    public virtual void Update()
    {
        this.circlingBehaviour(2);
    }

    public virtual void circlingBehaviour(float distance)
    {
        this.moveRight();
        this.turnToHero();
        // Combining the strafe with this pull toward or away from the hero keeps the monster near
        // the given distance.
        if (this.distanceToHero() <= distance)
            this.moveBack();
        else
            this.move();
    }
}
