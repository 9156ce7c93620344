// Stand-in for UnityEngine.PlayerPrefs: int values kept in a JSON file so that they survive between
// runs: the file named by the environment variable PLAYERPREFS_FILE (default playerprefs.json in the
// working folder), read on first use, written on every change. Ints are JSON integers; a float or string
// the file holds is kept (floats always carry a decimal point).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static string _file;

        /// <summary>Every key with its value (int, float or string), sorted by key, for the host's "show".</summary>
        public static IEnumerable<KeyValuePair<string, object>> Entries => Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values != null) return _values;
                string name = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                _file = Path.GetFullPath(string.IsNullOrEmpty(name) ? "playerprefs.json" : name);
                _values = new Dictionary<string, object>();
                if (!File.Exists(_file)) return _values;
                try
                {
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(_file)))
                    {
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                        {
                            if (p.Value.ValueKind == JsonValueKind.String) _values[p.Name] = p.Value.GetString();
                            else if (p.Value.GetRawText().IndexOfAny(new[] { '.', 'e', 'E' }) < 0) _values[p.Name] = p.Value.GetInt32();
                            else _values[p.Name] = (float)p.Value.GetDouble();
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: cannot read " + _file + ": " + e.Message);
                }
                return _values;
            }
        }

        private static string Json(object v)
        {
            if (!(v is float)) return JsonSerializer.Serialize(v);
            float f = (float)v;
            string text = float.IsFinite(f) ? f.ToString("R", CultureInfo.InvariantCulture) : "0";
            return text.IndexOfAny(new[] { '.', 'E' }) < 0 ? text + ".0" : text;
        }

        private static void Write()
        {
            Dictionary<string, object> values = Values;
            string dir = Path.GetDirectoryName(_file);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            IEnumerable<string> lines = values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => "  " + JsonSerializer.Serialize(p.Key) + ": " + Json(p.Value));
            File.WriteAllText(_file, "{\n" + string.Join(",\n", lines) + "\n}\n");
        }

        private static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T ? (T)v : defaultValue;

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static bool HasKey(string key) => Values.ContainsKey(key);
    }
}
