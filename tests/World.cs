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
}
