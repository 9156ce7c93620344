using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the host plays it: one host per test run, its own PlayerPrefs file, and the log the
/// game printed since the run began (Log) or since the last Mark (LogSinceMark).
/// </summary>
public static class TestGame
{
    static GameHost _host;
    static readonly StringBuilder _log = new StringBuilder();
    static int _mark;

    public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "duck-tests-" + Environment.ProcessId + ".json");

    public static GameHost Host
    {
        get
        {
            if (_host == null)
            {
                File.Delete(PrefsFile);
                PlayerPrefs.UseFile(PrefsFile);
                Engine.LogSink = line => _log.AppendLine(line);
                _host = new GameHost();
            }
            return _host;
        }
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Host.Execute(line);
        }
    }

    public static string Log { get { return _log.ToString(); } }

    public static void Mark() { _mark = _log.Length; }

    public static string LogSinceMark { get { return _log.ToString(_mark, _log.Length - _mark); } }
}
