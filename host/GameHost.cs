// The host's commands: load a scene, run frames, feed input, click buttons and show the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Commands act on shared static state: Engine, Input, UnityEngine.Random, PopupManager and
/// PlayerPrefs. An instance keeps no fields of its own.
/// </summary>
public class GameHost
{
    /// <summary>
    /// The engine gets the scene table's names and its Build method here, before any line is
    /// executed, so the first "load" command already sees every scene SceneTable defines.
    /// </summary>
    public GameHost()
    {
        Engine.SceneNames = SceneTable.Names;
        Engine.SceneBuilder = SceneTable.Build;
    }

    public void Execute(string line)
    {
        // Splitting on spaces and tabs with empty entries removed turns "wait   2" into ["wait",
        // "2"]. Arguments are read by index without a count check, so a command missing its
        // argument throws out of Execute.
        var parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with "#" are skipped before the echo, so
        // they leave no trace in the output.
        if (parts.Length == 0 || parts[0].StartsWith("#"))
        {
            return;
        }
        // The echo is printed before the command runs, so anything the command prints follows its
        // own line.
        Console.WriteLine("> " + line.Trim());
        switch (parts[0])
        {
            case "load":
                Engine.LoadLevelNow(parts[1]);
                break;
            case "wait":
                Engine.Run(Number(parts[1]));
                break;
            case "click":
                Click(parts[1]);
                break;
            case "key":
                // The key name is parsed case-insensitively, so "key space" means KeyCode.Space. A
                // missing third word or "down" presses the key, and any other word releases it:
                // "key Space up" passes false.
                Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true), parts.Length < 3 || parts[2] == "down");
                break;
            case "tilt":
                // Only the x axis of the acceleration is set; y and z are always zero.
                Input.SetAcceleration(new Vector3(Number(parts[1]), 0, 0));
                break;
            case "touch":
                Input.SetTouch(true, new Vector2(Number(parts[1]), Number(parts[2])));
                break;
            case "untouch":
                Input.SetTouch(false, Vector2.zero);
                break;
            case "touch2":
                Input.SetSecondTouch(true, new Vector2(Number(parts[1]), Number(parts[2])));
                break;
            case "untouch2":
                Input.SetSecondTouch(false, Vector2.zero);
                break;
            case "background":
                // Roots is copied with ToList before filtering, so a pause handler that adds or
                // removes roots does not disturb the loop. Only a root with its own behaviour
                // declaring an instance OnApplicationPause, public or not, gets the message.
                foreach (var root in Engine.Roots.ToList().Where(r => r.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethod("OnApplicationPause",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null)))
                {
                    // "background" and "background on" pass true; only "background off" passes
                    // false.
                    root.SendMessage("OnApplicationPause", parts.Length < 2 || parts[1] != "off");
                }
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(parts[1]));
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                Console.WriteLine("unknown command: " + parts[0]);
                break;
        }
    }

    /// <summary>
    /// Clicks the active button whose method, object or label has that name, else sends the message
    /// to the scene's root, as its button would. An open popup's overlay covers the scene's buttons.
    /// </summary>
    public void Click(string name)
    {
        var popups = PopupManager.Instance;
        // While a popup is active, only items under the popup manager's root count.
        var buttons = UnityEngine.Object.FindObjectsOfType<tk2dUIItem>().Where(b => !popups.IsActive || b.transform.root == popups.transform).ToArray();
        // A method or object name match wins over a label match. Among equal matches, the first
        // one FindObjectsOfType returns is clicked.
        var button = buttons.FirstOrDefault(b => b.SendMessageOnClickMethodName == name || b.gameObject.name == name)
            ?? buttons.FirstOrDefault(b => b.GetComponentsInChildren<tk2dTextMesh>().Any(t => t.text == name));
        if (button != null)
        {
            button.SimulateClick();
        }
        else if (SceneTable.Root != null && !popups.IsActive)
        {
            // The fallback runs only when no popup is open, so a name unknown to the popup prints
            // "no button" instead of reaching the scene.
            SceneTable.Root.SendMessage(name);
        }
        else
        {
            Console.WriteLine("no button " + name);
        }
    }

    public static string Show()
    {
        var text = new StringBuilder();
        text.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene: {0}  time: {1:0.0}s  timeScale: {2}",
            Engine.LoadedLevelName, Time.time, Time.timeScale));
        // Active roots sharing a name collapse into one entry with a count and no position, as in
        // "Coin x3". A single root shows its rounded position, as in "Camera (384, 512)".
        var objects = Engine.Roots.Where(o => o.activeSelf)
            .GroupBy(o => o.name)
            .Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key + " " + Position(g.First()));
        text.AppendLine("objects: " + string.Join(", ", objects));
        if (Engine.LoadedLevelName == "GameScene")
        {
            // What the status bar and the life indicator show, in numbers.
            var session = GameSession.Instance;
            // GetFoodPercent is scaled by 100 and printed with no decimals, so 0.456 prints as
            // "46%". Distance is converted from units with GameBalance.UnitsToMeters.
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "session: distance {0}m, kills {1}, lives {2}/{3}, food {4:0}%, souls {5}, time {6:0.0}s",
                GameBalance.UnitsToMeters(session.Distance), session.TotalKills, session.LifesLeft, session.TotalLifes,
                session.GetFoodPercent() * 100, session.RageState.Souls, session.FlyTime));
        }
        foreach (var mesh in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>())
        {
            if (!string.IsNullOrEmpty(mesh.text))
            {
                var parent = mesh.transform.parent;
                // Newlines become " | " so each text mesh stays on one output line. The parent's
                // name is prefixed so same-named labels can be told apart.
                text.AppendLine("text: " + (parent != null ? parent.gameObject.name + "/" : "") + mesh.gameObject.name + " = " + mesh.text.Replace("\n", " | "));
            }
        }
        foreach (var source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
        {
            if (source.isPlaying)
            {
                // When the source has no clip object, clipName stands in for it. Volume is printed
                // only below 1, so 0.5 prints " volume 0.50".
                text.AppendLine("playing: " + (source.clip != null ? source.clip.name : source.clipName) + (source.loop ? " (loop)" : "") +
                    (source.mute ? " (muted)" : "") + (source.volume < 1 ? string.Format(CultureInfo.InvariantCulture, " volume {0:0.00}", source.volume) : ""));
            }
        }
        text.AppendLine("prefs: " + string.Join(", ", PlayerPrefs.Entries.Select(p => p.Key + "=" + p.Value)));
        return text.ToString();
    }

    static string Position(GameObject gameObject)
    {
        var pos = gameObject.transform.position;
        // z is dropped and x, y are rounded with invariant culture: (383.6, 512.2) prints "(384,
        // 512)".
        return string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0})", pos.x, pos.y);
    }

    static float Number(string text)
    {
        // Invariant culture makes "0.5" parse the same under any system locale. Text that is not a
        // number throws FormatException.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
