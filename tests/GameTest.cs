using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using Xunit;

// The scene, its singletons and the stand-in are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads its own scene of the example, with no save file left from another, and drives
/// it with the commands a player types.
/// </summary>
public abstract class GameTest
{
    static readonly string saves = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    protected static string SaveFile => Path.Combine(saves, "gameData.data");
    protected readonly StringWriter log = new StringWriter();
    protected Scene scene;

    // FileManager reads its path once per process, so the folder is set before any test runs.
    [ModuleInitializer]
    internal static void UseOwnSaveFolder()
    {
        Directory.CreateDirectory(saves);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
    }

    protected GameTest()
    {
        File.Delete(SaveFile);
        Load();
    }

    protected string Load()
    {
        Console.SetError(log);
        return Capture(() => scene = Scene.Load());
    }

    protected string Do(params string[] commands) => Capture(() =>
    {
        foreach (string command in commands)
            scene.Run(command);
    });

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected T Find<T>(string name) => scene.Find<T>(name);
    protected string Text(string name) => Find<TextMeshProUGUI>(name).text;
    protected string Show() => Do("show");
    protected string[] Canvases() => Show().Split('\n')[0].Substring("canvases: ".Length).Split(", ").Select(c => c.Split(' ')[0]).ToArray();
    protected static Level Current => LevelNavigator.singelton.currentLevel;

    /// <summary>Starts the game, scrolls to level i, plays it and waits for its goal to fade in.</summary>
    protected string Play(int i) =>
        Do("press start", "wait 0.5", $"press level{i}", "wait 0.5", $"press level{i}", "wait 1.1");

    /// <summary>Puts the ball just below the goal and lets them touch.</summary>
    protected string HitGoal(int i)
    {
        Vector3 goal = Find<Transform>("goal" + i).position;
        return Do(FormattableString.Invariant($"move ball{i} {goal.x} {goal.y - 1}"), $"contact ball{i} goal{i}");
    }

    protected string WinLevel1()
    {
        Play(1);
        return string.Concat(Enumerable.Range(0, 3).Select(_ => HitGoal(1) + Do("wait 2.1")));
    }
}
