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

    /// <summary>Starts a run from the booster shop with the given boosters, the first two platforms laid.</summary>
    public static Session Run(string prefs = "", params int[] boosters)
    {
        Session s = Start(prefs);
        s.Do("click GoToScene SelectBooster");
        foreach (int b in boosters) s.Do("click SelectBooster " + b);
        s.Do("click acceptBoostersCost");
        s.Do("click GoToScene Gameplay");
        s.Do("wait 0.02");
        return s;
    }

    /// <summary>Lands on Platform from, jumps, and so on up to Platform to; returns the last screen.</summary>
    public static string Climb(Session s, int from, int to)
    {
        string screen = "";
        for (int k = from; k <= to; k++) {
            screen += s.Do("collide Player Platform " + k);
            screen += s.Do("click Jump");
        }
        return screen;
    }

    public static string Prefs => File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    public static int Count(string name) => Host.SceneObjects().FindAll(g => g.name == name).Count;
}
