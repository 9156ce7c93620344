// Stand-in for 2D Toolkit's sprite animation (tk2dSpriteAnimator, tk2dSpriteAnimationClip,
// tk2dSpriteAnimationFrame): no frames are drawn, but clips run for their length. Clips come from the
// view: "clips": {"name": {"fps": 12, "frames": 8, "loop": false, "events": [[3, "info"]]}}
// ("events" optional: frames whose entry raises AnimationEventTriggered with that info). The animator
// advances on Time.deltaTime in its Update; a clip that does not loop stops on its last frame and
// raises AnimationCompleted. An unknown clip has no frames and completes at the next tick.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class tk2dSpriteAnimationFrame
{
    public string eventInfo = "";
    public bool triggerEvent;
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode
    {
        Loop,
        Once
    }

    public float fps = 30;
    public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
    public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>The view's clip table (see the file comment).</summary>
    public JsonElement clips;

    public event Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    public event Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

    [NonSerialized]
    private Dictionary<string, tk2dSpriteAnimationClip> _clipCache;
    [NonSerialized]
    private tk2dSpriteAnimationClip _currentClip;
    // Elapsed time in frames.
    [NonSerialized]
    private float _clipTime;
    [NonSerialized]
    private bool _playing;
    [NonSerialized]
    private bool _paused;

    public tk2dSpriteAnimationClip CurrentClip { get { return _currentClip; } }

    public bool Playing { get { return _playing && !_paused; } }

    public float ClipFps { get { return _currentClip != null ? _currentClip.fps : 0f; } }

    public float ClipTimeSeconds { get { return ClipFps > 0 ? _clipTime / ClipFps : 0f; } }

    /// <summary>The clip of that name from the view; an empty one when the view has none.</summary>
    public tk2dSpriteAnimationClip GetClipByName(string clipName)
    {
        if (_clipCache == null)
        {
            _clipCache = new Dictionary<string, tk2dSpriteAnimationClip>();
        }
        tk2dSpriteAnimationClip clip;
        if (!_clipCache.TryGetValue(clipName, out clip))
        {
            clip = new tk2dSpriteAnimationClip();
            JsonElement data;
            if (clips.ValueKind == JsonValueKind.Object && clips.TryGetProperty(clipName, out data))
            {
                ReadClip(clip, data);
            }
            _clipCache[clipName] = clip;
        }
        return clip;
    }

    private static void ReadClip(tk2dSpriteAnimationClip clip, JsonElement data)
    {
        JsonElement value;
        if (data.TryGetProperty("fps", out value))
        {
            clip.fps = value.GetSingle();
        }
        int count = data.TryGetProperty("frames", out value) ? value.GetInt32() : 0;
        clip.frames = new tk2dSpriteAnimationFrame[count];
        for (int i = 0; i < count; i++)
        {
            clip.frames[i] = new tk2dSpriteAnimationFrame();
        }
        if (data.TryGetProperty("loop", out value) && value.GetBoolean())
        {
            clip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Loop;
        }
        if (data.TryGetProperty("events", out value))
        {
            foreach (var e in value.EnumerateArray())
            {
                int index = e[0].GetInt32();
                if (index >= 0 && index < count)
                {
                    clip.frames[index].triggerEvent = true;
                    clip.frames[index].eventInfo = e[1].GetString();
                }
            }
        }
    }

    /// <summary>Plays the clip from its first frame; a clip already playing goes on.</summary>
    public void Play(string clipName)
    {
        Play(GetClipByName(clipName));
    }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        if (clip == null || (clip == _currentClip && Playing))
        {
            return;
        }
        _currentClip = clip;
        _clipTime = 0;
        _playing = true;
        _paused = false;
        TriggerFrame(0);
    }

    public void Pause()
    {
        _paused = true;
    }

    public void Resume()
    {
        _paused = false;
    }

    private void Update()
    {
        if (!_playing || _paused)
        {
            return;
        }
        var clip = _currentClip;
        int length = clip.frames.Length;
        int before = (int)_clipTime;
        _clipTime += Time.deltaTime * clip.fps;
        if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
        {
            if (length == 0)
            {
                _clipTime = 0;
                return;
            }
            int after = (int)_clipTime;
            _clipTime %= length;
            for (int frame = before + 1; frame <= after && clip == _currentClip; frame++)
            {
                TriggerFrame(frame % length);
            }
            return;
        }
        int last = Math.Min((int)_clipTime, length - 1);
        for (int frame = before + 1; frame <= last && clip == _currentClip; frame++)
        {
            TriggerFrame(frame);
        }
        if (clip == _currentClip && _playing && _clipTime >= length)
        {
            // Rests on the last frame.
            _clipTime = Math.Max(length - 1, 0);
            _playing = false;
            if (AnimationCompleted != null)
            {
                AnimationCompleted(this, clip);
            }
        }
    }

    private void TriggerFrame(int index)
    {
        var clip = _currentClip;
        if (index < clip.frames.Length && clip.frames[index].triggerEvent && AnimationEventTriggered != null)
        {
            AnimationEventTriggered(this, clip, index);
        }
    }
}
