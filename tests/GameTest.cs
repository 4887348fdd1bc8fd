using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start for each test: the engine, the saved prefs and the scripts' static state reset,
/// the scene loaded as the example loads it, and what the game prints caught.
/// </summary>
public abstract class GameTest
{
    protected readonly GameScene scene;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        GameController.gameState = GameController.scoreDistance = GameController.gameSpeed = 0;
        GameController.lives = 1;
        GameController.pause = GameController.gameOver = GameController.reklama = GameController.isVideoPlayNotPause = false;
        GameController.newRekord = GameController.typOvladania = GameController.generateWolf = GameController.generateObstacles = false;
        PlayerController.isHit = false;
        Console.SetOut(printed);
        scene = GameScene.Load();
    }

    protected string Printed { get { return printed.ToString(); } }

    protected static Vector3 Pig { get { return Find("Player").transform.position; } }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.Command(command);
        }
    }

    /// <summary>
    /// Starts a run and waits until the pig has landed in the middle lane.
    /// </summary>
    protected void Run()
    {
        Do("play", "wait 1");
    }

    /// <summary>
    /// Lets a wolf catch the pig in its lane; with no life left this ends the run.
    /// </summary>
    protected void Die()
    {
        GameController.lives = 0;
        Place("wolf", 3);
        Do("wait 0.5");
    }

    protected static GameObject Find(string name)
    {
        return Engine.scene.First(found => found.name == name);
    }

    protected static bool Shown(string name)
    {
        return Engine.scene.Any(found => found.name == name && found.activeInHierarchy);
    }

    protected static GameObject On(string canvas, string name)
    {
        return Engine.scene.First(found => found.name == name && found.transform.parent == Find(canvas).transform);
    }

    protected static string TextOn(string canvas, string name)
    {
        return On(canvas, name).GetComponent<Text>().text;
    }

    protected static string SpriteOn(string canvas, string name)
    {
        return On(canvas, name).GetComponent<Image>().sprite.name;
    }

    protected static float Look(string name)
    {
        return Find(name).GetComponent<Renderer>().material.mainTextureOffset.x;
    }

    /// <summary>
    /// Sends a spare wolf, obstacle or coin down the pig's middle lane from z, in place of the
    /// spawner's next wave.
    /// </summary>
    protected static void Place(string prefab, float z)
    {
        GameController.generateWolf = GameController.generateObstacles = false;
        GameObject thing = Engine.scene.First(found => found.name == prefab + "(Clone)" && !found.activeSelf);
        thing.transform.position = new Vector3(0, thing.transform.position.y, z);
        thing.SetActive(true);
    }
}
