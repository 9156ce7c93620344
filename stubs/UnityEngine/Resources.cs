// Stand-in for UnityEngine.Resources: Load(path) reads the view Resources/<path>.json (next to the game
// assembly) and returns its prototype GameObject, built once per path; prototypes
// are outside the scene, Instantiate copies them. There is no audio data: Load<AudioClip>(path) gives a
// silent clip named after the path's last part (one per path).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

        /// <summary>The folder of the views: Resources next to the running program.</summary>
        public static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            GameObject proto;
            if (_cache.TryGetValue(path, out proto)) return proto;
            string file = Path.Combine(Root, path + ".json");
            return File.Exists(file) ? ViewLoader.Load(path, file, _cache) : null;
        }

        /// <summary>Not Unity's: the prototype of a view given as JSON text (the host's scene table), built once per text.</summary>
        public static GameObject FromJson(string json)
        {
            GameObject proto;
            return _cache.TryGetValue(json, out proto) ? proto : ViewLoader.Parse("scene", json, json, _cache);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
            {
                AudioClip clip;
                if (!_clips.TryGetValue(path, out clip)) _clips[path] = clip = new AudioClip(Path.GetFileName(path));
                return clip as T;
            }
            Object loaded = Load(path);
            if (loaded is T) return (T)loaded;
            GameObject go = loaded as GameObject;
            return go is null || !typeof(Component).IsAssignableFrom(typeof(T)) ? null : go.GetComponent<T>();
        }
    }
}
