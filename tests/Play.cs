using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at MainMenu, plays the host's commands as a player would and
/// ends with no error in the log.
/// </summary>
public abstract class Play : IDisposable
{
    readonly Host host = new Host(TextWriter.Null);

    protected Play()
    {
        Engine.Reset();
        Host.Start();
    }

    public void Dispose()
    {
        Assert.Equal(0, Engine.Errors);
    }

    protected void Do(params string[] commands)
    {
        foreach (var c in commands) host.Run(c);
    }

    protected static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    protected static T Find<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    protected static bool Complete { get { return Find("LevelCompletePanel").activeSelf; } }

    protected static string Briefing { get { return Find<UnityEngine.UI.Text>("BriefingText").text; } }

    /// <summary>Chooses the level and waits until its scripts have looked up their parts; the log starts there.</summary>
    protected void StartLevel(int level)
    {
        Do("call LevelSelection btnSelectLevel " + level, "wait 4.5");
        Engine.Log.Clear();
    }
}
