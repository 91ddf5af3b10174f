/*
 * Checks the game scripts through the example's BuildScene and Play, running 0.02-second frames
 * from key scripts and then reading the hero, camera, monster, tiles and gems. Each test gets a
 * fresh instance, whose constructor clears the static engine state, captures standard output,
 * builds the scene and runs one frame. Counts of frames turn into time: 50 frames make one second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the live objects and the keys in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly GameManager manager;
    readonly StringWriter printed = new StringWriter();

    // Each test starts from the scene as the example builds it, after its first frame.
    public GameTests()
    {
        // Host keeps components and keys in static lists, so without this each test would also run
        // the objects left by earlier tests.
        Host.Clear();
        // Captures what the scripts print, such as the colour messages that the circle tests look
        // for.
        Console.SetOut(printed);
        manager = Program.BuildScene();
        // This first frame runs the Starts that fill the scene, so the hero and camera properties
        // below have objects to reach.
        Play("");
    }

    CharacterModel Hero => manager.character.model;

    CameraMovement Camera => (CameraMovement)manager.gameObject.GetComponentInChildren(typeof(CameraMovement));

    void Play(params string[] lines)
    {
        foreach (string line in lines)
            Program.Play(manager, line);
    }

    void AssertCameraFollows()
    {
        // x and y are compared to three decimal places and the angle to two; z is left out, as the
        // camera stands at -10 in depth.
        Assert.Equal(Hero.transform.position.x, Camera.transform.position.x, 3);
        Assert.Equal(Hero.transform.position.y, Camera.transform.position.y, 3);
        Assert.Equal(Hero.transform.eulerAngles.z, Camera.transform.eulerAngles.z, 2);
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Magnitude(expected - actual) < 0.01f, $"expected {expected}, was {actual}");
    }

    [Fact]
    public void ExampleRunsTheReadmeKeyScript()
    {
        // Clears the scene the constructor built, since Main builds its own.
        Host.Clear();
        Console.SetIn(new StringReader("+w 60\n-w\n+q 25\n-q\n+space\n30\n"));
        Program.Main();
        // Here the first line is the message printed when the hero reaches the blue circle, so
        // each input line's status line sits one index later: index 5 answers +space and index 6
        // the final 30 frames.
        string[] lines = printed.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Contains("Blue: True", lines[0]);
        Assert.StartsWith("hero (0.00, 1.20, 0.00) 0.0 | camera (0.00, 1.18, -10.00) 0.0 | blue True", lines[1]);
        Assert.Contains("rolling True", lines[5]);
        Assert.StartsWith("hero (-4.92, 2.07, 0.00) 80.0 | camera (-4.92, 2.07, -10.00) 80.0 | blue True red False yellow False rolling False", lines[6]);
    }

    [Fact]
    public void GameManagerBuildsTheScene()
    {
        Assert.Equal(new[] { "Character", "Monsters", "Color Circles" }, new[] { manager.characterFolder.name, manager.monsterFolder.name, manager.colorFolder.name });
        Assert.Equal("CharacterScript", manager.character.name);
        Assert.Same(manager.characterFolder.transform, manager.character.transform.parent);
        Assert.Same(manager.character.transform, Hero.transform.parent);
        Assert.Same(manager, Hero.Manager);
        Assert.Equal(new[] { "Blue", "Red", "Yellow" }, manager.colorFolder.transform.children.Select(t => t.name));
        Monster monster = (Monster)Assert.Single(manager.monsters);
        Assert.Equal("Monster1", monster.name);
        Assert.Same(manager.monsterFolder.transform, monster.transform.parent);
        Assert.Same(monster.transform, monster.model.transform.parent);
        Assert.Same(manager.character, monster.hero);
        Weapon weapon = Host.components.OfType<Weapon>().Single();
        Assert.Same(manager.character, weapon.owner);
        Assert.Same(weapon.transform, weapon.model.transform.parent);
        Assert.DoesNotContain(new MonoBehaviour[] { Hero, monster.model, weapon.model }, m => new[] { "Blue", "Red", "Yellow" }.Any(m.name.Contains));
    }

    [Fact]
    public void KeysMoveAndTurnTheCharacterAndTheCameraAlike()
    {
        // 50 frames of 0.02 s are one second, which moves the hero one unit up.
        Play("+w 50", "-w");
        AssertNear(new Vector3(0, 1, 0), Hero.transform.position);
        AssertCameraFollows();
        // 25 frames, half a second, turn the hero to 80 degrees.
        Play("+q 25", "-q");
        Assert.Equal(80, Hero.transform.eulerAngles.z, 2);
        // q and e are each held 25 frames, so the turns cancel and the angle returns to 0.
        Play("+d 50", "-d", "+e 25", "-e", "+s 25", "-s", "+a 25", "-a");
        Assert.Equal(0, Hero.transform.eulerAngles.z, 2);
        AssertNear(new Vector3(-0.326f, 1.485f, 0), Hero.transform.position);
        AssertCameraFollows();
    }

    [Fact]
    public void OneTurnKeyIsIgnoredWhileTheOtherIsHeld()
    {
        // The second turn key goes down a frame after the first, while the first is still held.
        Play("+q", "+e 10");
        Assert.False(Hero.rotateL || Camera.rotateL);
        Play("-q -e", "+e", "+q 10");
        Assert.False(Hero.rotateR || Camera.rotateR);
        Assert.True(Hero.rotateL && Camera.rotateL);
    }

    [Fact]
    public void WalkingIntoACircleTogglesItsColour()
    {
        // 60 frames carry the hero 1.2 units up, into the blue circle.
        Play("+w 60", "-w");
        Assert.True(Hero.blue);
        Assert.Contains("Blue: True", printed.ToString());
        // Host reports a contact only when an overlap begins, so the hero must back out and walk
        // in again for the second toggle.
        Play("+s 60", "-s", "+w 60", "-w");
        Assert.False(Hero.blue);
        Assert.Contains("Blue: False", printed.ToString());
        Assert.False(Hero.red || Hero.yellow);
    }

    [Fact]
    public void DashNeedsBlueAndRunsTenTimesAsFastForHalfASecond()
    {
        Play("+space 10");
        Assert.False(Hero.rolling || Camera.rolling);
        AssertNear(new Vector3(0, 0, 0), Hero.transform.position);
        Hero.blue = true;
        Play("+space");
        Assert.True(Hero.rolling && Camera.rolling);
        Assert.Equal(10, Camera.speed);
        Assert.Equal(0.5f, Hero.renderer.material.color.r);
        // The +space frame plus 24 make 25 frames, half a second, and the roll is still on; two
        // frames later it is over, and 0.5 s at speed 10 gives the five units checked below.
        Play("24");
        Assert.True(Hero.rolling);
        Play("2");
        Assert.False(Hero.rolling || Camera.rolling);
        Assert.Equal(1, Hero.speed);
        Assert.Equal(1, Camera.speed);
        Assert.Equal(1f, Hero.renderer.material.color.g);
        AssertNear(new Vector3(0, 5, 0), Hero.transform.position);
        AssertCameraFollows();
    }

    [Fact]
    public void StopMovementClearsEveryFlagOnTheCharacterAndTheCamera()
    {
        // Holds every move key and q for a frame, then sets rotateL on both directly, so
        // stopMovement has set flags to clear.
        Play("+w +a +s +d +q");
        Hero.rotateL = Camera.rotateL = true;
        Hero.stopMovement();
        foreach (MonoBehaviour mover in new MonoBehaviour[] { Hero, Camera })
            foreach (string flag in new[] { "moveN", "moveW", "moveS", "moveE", "rotateL", "rotateR" })
                Assert.False((bool)mover.GetType().GetField(flag).GetValue(mover), flag);
    }

    [Fact]
    public void MonsterSettlesIntoAnOrbitNearTwoUnits()
    {
        Monster monster = (Monster)manager.monsters[0];
        Play("500");
        Assert.InRange(monster.distanceToHero(), 1.9f, 2.1f);
    }

    [Fact]
    public void AddTileBuildsANumberedTileWithATriggerFloor()
    {
        manager.addTile(3, 4, "floor");
        Tile tile = (Tile)Assert.Single(manager.tiles);
        Assert.Equal("Tile1", tile.name);
        Assert.Same(tile.transform, tile.model.transform.parent);
        Assert.Same(tile, tile.model.owner);
        AssertNear(new Vector3(3, 4, 0), tile.model.transform.position);
        AssertNear(new Vector3(1, 1, 1), tile.box.size);
        Assert.True(tile.box.isTrigger);
        Assert.True(tile.modelObject.activeInHierarchy);
    }

    [Fact]
    public void GemTypesOneToFourAnimateAndOthersStayStill()
    {
        // Six quads with gem types 0 to 5; their gemModels join the live objects and start on the
        // next frame.
        gemModel[] gems = Enumerable.Range(0, 6).Select(type =>
        {
            gemModel gem = (gemModel)GameObject.CreatePrimitive(PrimitiveType.Quad).AddComponent("gemModel");
            gem.gemType = type;
            return gem;
        }).ToArray();
        // One frame runs each gem's Start and one Update of 0.02 s: type 1 turns 360 × 0.02 = 7.2
        // degrees, and the sine terms take 5, 3 and 8 times 0.02.
        Play("");
        Assert.Equal(360 * Program.FrameLength, gems[1].transform.eulerAngles.z, 3);
        Assert.Equal(0.2f * Mathf.Sin(5 * Program.FrameLength), gems[2].transform.localPosition.y, 5);
        Assert.Equal(1 + 0.5f * Mathf.Sin(3 * Program.FrameLength), gems[3].transform.localScale.x, 5);
        Assert.Equal(1 + 0.5f * Mathf.Sin(8 * Program.FrameLength), gems[4].renderer.material.color.b, 5);
        foreach (gemModel still in new[] { gems[0], gems[5] })
        {
            Assert.Equal(0, still.transform.eulerAngles.z);
            AssertNear(new Vector3(0, 0, 0), still.transform.localPosition);
            AssertNear(new Vector3(1, 1, 1), still.transform.localScale);
            Assert.Equal(1f, still.renderer.material.color.r);
        }
    }
}
