// Plays the engine's part for the game: builds the scene that the engine would load, then reads a key
// script from standard input, runs its frames and prints a status line after each line of it.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    // Frames of a fixed length, so a run is repeatable.
    public const float FrameLength = 0.02f;

    // The scene: a GameManager object with the camera as its child, added after it so its Start runs after the one that creates the character.
    public static GameManager BuildScene()
    {
        GameObject root = new GameObject();
        root.name = "GameManager";
        GameManager manager = (GameManager)root.AddComponent("GameManager");
        GameObject camera = new GameObject();
        camera.name = "Main Camera";
        camera.AddComponent("CameraMovement");
        camera.transform.parent = root.transform;
        return manager;
    }

    // A line holds key events, +w to press and -w to release, then the frames to run (one where it gives none).
    public static string Play(GameManager manager, string line)
    {
        int frames = 1;
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            if (word[0] == '+')
                Host.Press(word.Substring(1));
            else if (word[0] == '-')
                Host.Release(word.Substring(1));
            else
                frames = int.Parse(word, CultureInfo.InvariantCulture);
        for (int i = 0; i < frames; i++)
            Host.Frame(FrameLength);
        CharacterModel hero = manager.character.model;
        CameraMovement camera = (CameraMovement)manager.gameObject.GetComponentInChildren(typeof(CameraMovement));
        Monster monster = (Monster)manager.monsters[0];
        return string.Format(CultureInfo.InvariantCulture,
            "hero {0} {1:F1} | camera {2} {3:F1} | blue {4} red {5} yellow {6} rolling {7} | monster {8} at {9:F2}",
            hero.transform.position, hero.transform.eulerAngles.z, camera.transform.position, camera.transform.eulerAngles.z,
            hero.blue, hero.red, hero.yellow, hero.rolling, monster.transform.position, monster.distanceToHero());
    }

    public static void Main()
    {
        GameManager manager = BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Play(manager, line));
    }
}
