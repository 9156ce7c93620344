using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the host plays it. Run: the host in this process, over a PlayerPrefs file of the test
/// run's own, returning what its own lines printed. Process: the host started as a user starts it, for
/// what happens once per process, over the PlayerPrefs file given. A click that finds no button, or a
/// command the host does not know, fails the test.
/// </summary>
public static class TestGame
{
    static readonly StringWriter _out = new StringWriter();
    static GameHost _host;

    [ModuleInitializer]
    internal static void Start()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", NewPrefsFile());
        Console.SetOut(_out);
    }

    /// <summary>A PlayerPrefs file that does not exist yet.</summary>
    public static string NewPrefsFile()
    {
        return Path.Combine(Path.GetTempPath(), "duck-tests-" + Guid.NewGuid() + ".json");
    }

    /// <summary>Where the output stands now, for Since.</summary>
    public static int Mark { get { return _out.GetStringBuilder().Length; } }

    /// <summary>What the game printed since the mark.</summary>
    public static string Since(int mark)
    {
        return _out.GetStringBuilder().ToString(mark, Mark - mark);
    }

    public static string Run(params string[] lines)
    {
        if (_host == null)
        {
            // The game starts at its first scene.
            _host = new GameHost();
            _host.Execute("load StartMenuScene");
        }
        int mark = Mark;
        foreach (var line in lines)
        {
            _host.Execute(line);
        }
        return Checked(Since(mark));
    }

    public static string Process(string prefsFile, params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetTempPath()
        };
        start.Environment["PLAYERPREFS_FILE"] = prefsFile;
        using (var process = System.Diagnostics.Process.Start(start))
        {
            process.StandardInput.Write(string.Join("\n", lines) + "\n");
            process.StandardInput.Close();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return Checked(output);
        }
    }

    static string Checked(string output)
    {
        var wrong = output.Split('\n').FirstOrDefault(l => l.StartsWith("no button") || l.StartsWith("unknown command"));
        Assert.True(wrong == null, wrong);
        return output;
    }

    /// <summary>A new game with the first-time help closed if it opens.</summary>
    public static string StartGame(params string[] before)
    {
        var output = Run(before.Concat(new[] { "untouch", "tilt 0", "load GameScene", "wait 4" }).ToArray());
        for (int i = 0; i < 3 && PopupManager.Instance.IsActive; i++)
        {
            output += Run("click OnClickNext");
        }
        return output + Run("wait 0.5");
    }

    /// <summary>
    /// Ends the run: the duck dies and the resurrection offer is declined, or taken once and the duck dies
    /// again; returns once the game over scene has loaded, while its gates open.
    /// </summary>
    public static string EndRun(bool resurrect = false)
    {
        var output = Press("K") + Run("wait 2", resurrect ? "click Yes" : "click No");
        if (resurrect)
        {
            output += Run("wait 1", "click OK", "wait 3") + Press("K");
        }
        Assert.True(Until(() => Engine.LoadedLevelName == "GameOverScene", 8));
        return output + Run("wait 0.05");
    }

    /// <summary>Holds a key down for a few frames.</summary>
    public static string Press(string key)
    {
        return Run("key " + key + " down", "wait 0.05", "key " + key + " up");
    }

    /// <summary>Runs frames until done, at most that many seconds; done's last answer.</summary>
    public static bool Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Engine.Step(1 / 60f);
        }
        return done();
    }

    public static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }
}
