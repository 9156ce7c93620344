using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sounds by name and music tracks, on an object that survives scene loads. The sound and music
/// flags are kept in PlayerPrefs; with sound off no sound is started and loops are muted, with
/// music off the tracks keep their place but are muted. Listeners hear of both flags.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private const string SoundsPath = "Sounds/";
    private const string SoundsOption = "SoundManager.SoundsEnabled";
    private const string MusicOption = "SoundManager.MusicEnabled";

    private static SoundManager _instance;

    private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
    private readonly List<AudioSource> _sources = new List<AudioSource>();
    private readonly List<AudioSource> _loops = new List<AudioSource>();
    private readonly List<MusicTrack> _tracks = new List<MusicTrack>();
    private readonly List<ISoundStateListener> _listeners = new List<ISoundStateListener>();

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = UGameObject.CreatePersistent<SoundManager>("SoundManager");
            }
            return _instance;
        }
    }

    public bool SoundsEnabled
    {
        get { return PlayerPrefs.GetInt(SoundsOption, 1) != 0; }
        set
        {
            PlayerPrefs.SetInt(SoundsOption, value ? 1 : 0);
            foreach (AudioSource loop in _loops)
            {
                loop.mute = !value;
            }
            if (!value)
            {
                foreach (AudioSource source in _sources)
                {
                    source.Stop();
                }
            }
            foreach (ISoundStateListener listener in _listeners.ToArray())
            {
                listener.OnSoundStateChanged(value);
            }
        }
    }

    public bool MusicEnabled
    {
        get { return PlayerPrefs.GetInt(MusicOption, 1) != 0; }
        set
        {
            PlayerPrefs.SetInt(MusicOption, value ? 1 : 0);
            foreach (MusicTrack track in _tracks)
            {
                track.Source.mute = !value;
            }
            foreach (ISoundStateListener listener in _listeners.ToArray())
            {
                listener.OnMusicStateChanged(value);
            }
        }
    }

    /// <summary>
    /// The listener is told the current flags at once.
    /// </summary>
    public void AddListener(ISoundStateListener listener)
    {
        _listeners.Add(listener);
        listener.OnSoundStateChanged(SoundsEnabled);
        listener.OnMusicStateChanged(MusicEnabled);
    }

    public void RemoveListener(ISoundStateListener listener)
    {
        _listeners.Remove(listener);
    }

    public void LoadClip(string name)
    {
        if (!_clips.ContainsKey(name))
        {
            _clips[name] = Resources.Load<AudioClip>(SoundsPath + name);
        }
    }

    private AudioClip GetClip(string name)
    {
        LoadClip(name);
        return _clips[name];
    }

    public static void PlaySound(string name)
    {
        Instance.Play(name);
    }

    /// <summary>
    /// Plays one of the numbered variants name + min .. name + max.
    /// </summary>
    public static void PlaySoundRandom(string name, int min, int max)
    {
        Instance.Play(name + Random.Range(min, max + 1));
    }

    /// <summary>
    /// The loop belongs to the current scene and ends with it, or with StopLoop.
    /// </summary>
    public static AudioSource PlayLoop(string name)
    {
        var go = new GameObject("Loop " + name);
        var source = go.AddComponent<AudioSource>();
        source.clip = Instance.GetClip(name);
        source.loop = true;
        source.mute = !Instance.SoundsEnabled;
        source.Play();
        Instance._loops.Add(source);
        return source;
    }

    public static void StopLoop(AudioSource source)
    {
        Instance._loops.Remove(source);
        source.Stop();
        Destroy(source.gameObject);
    }

    private void Play(string name)
    {
        if (!SoundsEnabled)
        {
            return;
        }
        // A free source plays the clip, so sounds overlap.
        AudioSource source = _sources.Find(s => !s.isPlaying);
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
            _sources.Add(source);
        }
        source.clip = GetClip(name);
        source.loop = false;
        source.Play();
    }

    /// <summary>
    /// Starts the track's view under this object, looping at the given volume.
    /// </summary>
    public MusicTrack PlayTrack(string name, float volume)
    {
        var view = UGameObject.Instantiate(name);
        view.transform.parent = transform;
        var track = new MusicTrack(name, view);
        track.Source.volume = volume;
        track.Source.loop = true;
        track.Source.mute = !MusicEnabled;
        track.Source.Play();
        _tracks.Add(track);
        return track;
    }

    public bool IsTrackPlaying(string name)
    {
        return _tracks.Exists(track => track.Name == name);
    }

    public void StopAllTracks()
    {
        foreach (MusicTrack track in _tracks)
        {
            track.Source.Stop();
            Destroy(track.View);
        }
        _tracks.Clear();
    }
}
