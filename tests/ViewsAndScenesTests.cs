/*
 * Checks the game's views and scenes against the host rather than single behaviours. The first
 * test scans the game's sources and the host's scene table for quoted view paths, then loads each
 * one, re-parses its JSON to catch loader warnings, and clones it to find bound object references
 * left empty. The second test plays every scene in turn on the shared test host for ten seconds
 * and looks for errors in what it printed. Both tests collect all failures before asserting, so
 * one run reports every bad view or scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ViewsAndScenesTests
{
    // Bound fields the code checks for null before use: a view may leave them empty.
    static readonly string[] OptionalFields =
    {
        "BaseMonsterWingBehaviour._wingAnimator", "BlastEffect._customAnimator", "BlastEffectAlpha._customSprite",
        "BulletBehaviour._hitEffectProto", "BulletBehaviour._autoParticles"
    };

    static string RepoRoot()
    {
        var dir = AppContext.BaseDirectory;
        // Walks up from the test binaries until a folder holds host/SceneTable.cs, so the tests
        // must run from inside such a checkout.
        while (!File.Exists(Path.Combine(dir, "host", "SceneTable.cs")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return dir;
    }

    /// <summary>Every view path named in the game's code and in the host's scene table.</summary>
    static SortedSet<string> ViewPaths()
    {
        var root = RepoRoot();
        var files = Directory.GetFiles(Path.Combine(root, "src"), "*.cs").Append(Path.Combine(root, "host", "SceneTable.cs"));
        // Matches a quoted literal, verbatim or not, that starts with a known folder and a slash,
        // or is exactly GatesTransition. A literal such as "Effects/Blast" yields Effects/Blast,
        // while one with a dot or extension fails, since the closing quote must follow the path.
        var pattern = new Regex("\"@?((?:UI|Effects|Bullets|Characters|Bonuses|Items|Music|Scenes)/[A-Za-z0-9_/]+|GatesTransition)\"");
        // The sorted set drops paths named in several files and keeps the test's order fixed.
        var paths = new SortedSet<string>();
        foreach (var file in files)
        {
            foreach (Match match in pattern.Matches(File.ReadAllText(file)))
            {
                paths.Add(match.Groups[1].Value);
            }
        }
        return paths;
    }

    /// <summary>Object references bound on the root's game components that are empty on the clone.</summary>
    static IEnumerable<string> NullBoundFields(GameObject clone)
    {
        var game = typeof(GameSceneBehaviour).Assembly;
        foreach (var component in clone.GetComponents<Component>())
        {
            // Climbs base types only while they belong to the game's assembly, and DeclaredOnly
            // lists each level's own fields once.
            for (var type = component.GetType(); type != null && type.Assembly == game; type = type.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (var field in type.GetFields(flags))
                {
                    // Only fields Unity would serialize count: public or marked SerializeField,
                    // not NonSerialized and not readonly.
                    var serialized = (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsInitOnly;
                    var name = type.Name + "." + field.Name;
                    if (!serialized || OptionalFields.Contains(name))
                    {
                        continue;
                    }
                    var value = field.GetValue(component);
                    // The cast makes the comparison use UnityEngine.Object's equality, so a
                    // destroyed reference also counts as empty.
                    if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) && (UnityEngine.Object)value == null)
                    {
                        yield return name;
                    }
                    else if (field.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType.GetElementType()) &&
                        ((IEnumerable)value).Cast<UnityEngine.Object>().Any(item => item == null))
                    {
                        yield return name + "[]";
                    }
                }
            }
        }
    }

    [Fact]
    public void EveryViewTheCodeNamesLoadsAndClonesWithItsBoundFields()
    {
        var paths = ViewPaths();
        var failures = new List<string>();
        foreach (var path in paths)
        {
            if (Resources.Load(path) as GameObject == null)
            {
                failures.Add(path + ": no view");
                continue;
            }
            // A fresh prototype of the same file, so that the loader's warnings show whichever test loaded the view first.
            int mark = TestGame.Mark;
            var proto = Resources.FromJson(File.ReadAllText(Path.Combine(Resources.Root, path + ".json")));
            var warnings = TestGame.Since(mark).Split('\n').Where(l => l.StartsWith("WARNING") || l.StartsWith("ERROR")).ToList();
            failures.AddRange(warnings.Select(w => path + ": " + w.Trim()));
            // Cloning an inactive prototype gives an inactive clone.
            proto.SetActive(false);
            var clone = UnityEngine.Object.Instantiate(proto);
            failures.AddRange(NullBoundFields(clone).Select(f => path + ": " + f + " is null"));
            UnityEngine.Object.Destroy(clone);
        }
        // Lets a few frames pass so that the Destroy calls above take effect before the next test.
        TestGame.Run("wait 0.1");
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    [Fact]
    public void EverySceneRunsTenSecondsWithoutAnError()
    {
        foreach (var scene in SceneTable.Names)
        {
            var output = TestGame.Run("load " + scene, "wait 4");
            // The help popup opens once, at the first game: close it so that the game runs.
            for (int i = 0; i < 3 && PopupManager.Instance.IsActive && TestGame.All<HelpPopup>().Length > 0; i++)
            {
                output += TestGame.Run("click OnClickNext");
            }
            output += TestGame.Run("wait 6");

            // A scene that leaves for another within its ten seconds fails here.
            Assert.Equal(scene, Engine.LoadedLevelName);
            var errors = output.Split('\n').Where(l => l.Contains("ERROR") || l.Contains("Exception")).ToList();
            Assert.True(errors.Count == 0, scene + ":\n" + string.Join("\n", errors));
        }
    }
}
