/*
 * Builds the scene at startup: empty parent objects for characters, monsters and colour circles,
 * then the character at the origin, three colour circles, one monster and one weapon. Each add
 * method creates a game object, attaches a component by its type name, parents and places it, then
 * calls that component's init through a late-bound call. The order in Start matters, because
 * addMonster and addWeapon use the character that addCharacter stores.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameManager : MonoBehaviour
{

    // Public variables
    public GameObject characterFolder;

    public GameObject monsterFolder;

    public GameObject tileFolder;

    public Character character;

    public Array monsters;

    public Array tiles;

    public GameObject colorFolder;

    public GameObject camera;

    public virtual void Start()
    {
        characterFolder = new GameObject();
        characterFolder.name = "Character";
        monsterFolder = new GameObject();
        monsterFolder.name = "Monsters";
        monsters = new Array();
        tiles = new Array();
        colorFolder = new GameObject();
        colorFolder.name = "Color Circles";
        // Must come first: the monster, the weapon and the camera all read the stored character.
        addCharacter(0, 0);
        // Colour indexes 0, 1 and 2 give the blue, red and yellow circles.
        addCircle(0);
        addCircle(1);
        addCircle(2);
        // A single monster at (4, 3) that circles the character.
        addMonster(4, 3, character);
        addWeapon(character);
    }

    public virtual void Update()
    {
    }

    public virtual void addCharacter(float x, float y)
    {
        GameObject go = new GameObject();
        // Components are added by type name and init is invoked by name, so a renamed class or
        // init signature fails only at run time.
        Component scriptRef = go.AddComponent("Character");
        scriptRef.transform.parent = characterFolder.transform;
        scriptRef.transform.position = new Vector3(x, y, 0);
        // Runs before the name is set and before the field is stored, so init sees the default
        // object name.
        UnityRuntimeServices.Invoke(scriptRef, "init", new object[]
        {
            this
        }, typeof(MonoBehaviour));
        character = (Character)scriptRef;
        scriptRef.name = "CharacterScript";
    }

    public virtual void addCircle(int color)
    {
        // A quad is used because ColorCircle.init colours its renderer.
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
        Component scriptRef = go.AddComponent("ColorCircle");
        scriptRef.transform.parent = colorFolder.transform;
        UnityRuntimeServices.Invoke(scriptRef, "init", new object[]
        {
            color
        }, typeof(MonoBehaviour));
    }

    public virtual void addMonster(float x, float y, Character c)
    {
        GameObject go = new GameObject();
        Component scriptRef = go.AddComponent("Monster");
        scriptRef.transform.parent = monsterFolder.transform;
        scriptRef.transform.position = new Vector3(x, y, 0);
        UnityRuntimeServices.Invoke(scriptRef, "init", new object[]
        {
            c
        }, typeof(MonoBehaviour));
        monsters.Add(scriptRef);
        // Named after being added, so the first monster is Monster1; CharacterModel matches
        // trigger objects by colour words in their names.
        scriptRef.name = RuntimeServices.op_Addition("Monster", (object)monsters.length);
    }

    public virtual void addWeapon(Character c)
    {
        GameObject go = new GameObject();
        Component scriptRef = go.AddComponent("Weapon");
        // Placement reads the stored character field, so addCharacter must have run first.
        scriptRef.transform.position = character.transform.position;
        UnityRuntimeServices.Invoke(scriptRef, "init", new object[]
        {
            c
        }, typeof(MonoBehaviour));
    }

    public virtual void addTile(float x, float y, string t)
    {
        GameObject go = new GameObject();
        Component scriptRef = go.AddComponent("Tile");
        // Tiles are positioned but not placed under any parent object.
        scriptRef.transform.position = new Vector3(x, y, 0);
        UnityRuntimeServices.Invoke(scriptRef, "init", new object[]
        {
            t
        }, typeof(MonoBehaviour));
        tiles.Add(scriptRef);
        scriptRef.name = RuntimeServices.op_Addition("Tile", (object)tiles.length);
    }

    public virtual void protolevelInit()
    {
    }
}
