using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game and the engine keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's session on a saved-settings file of its own.</summary>
static class Play
{
    public static Session Start(string prefs = "")
    {
        string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllText(path, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", path);
        return new Session();
    }

    public static string Prefs => File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
