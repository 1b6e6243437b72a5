using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The tests share one engine world: each starts a run of its own.</summary>
static class World
{
    /// <summary>A first run: an empty world, a new GameManager and no save file.</summary>
    public static void Fresh()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zed-tests", Guid.NewGuid().ToString("N"));
        NewRun();
    }

    /// <summary>The next run of the app: the save file stays.</summary>
    public static void NewRun()
    {
        Engine.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static GameManager Game { get { return GameManager.GetInstance(); } }

    /// <summary>Loads a scene as the example does and runs its first frame.</summary>
    public static void Start(string scene)
    {
        Engine.sceneBuilder = Scenes.Build;
        Application.LoadLevel(scene);
        Engine.Step(1f / 60);
        Engine.Step(1f / 60);
    }

    /// <summary>A finger's tap on a button; false where it takes none.</summary>
    public static bool Tap(string name) { return GameObject.Find(name).GetComponent<tk2dUIItem>().Click(); }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }
}
