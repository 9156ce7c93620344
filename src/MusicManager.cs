/*
 * A lazily created singleton that plays the menu track, or two layered game tracks that crossfade.
 * PlayGameMusic starts both game tracks, and FadeInHard and FadeOutHard then queue volume tweens
 * that Update advances once per call.
 */
using UnityEngine;

public class MusicManager {
    private static MusicManager _instance;
    private MusicTrack _gameMainTheme;
    private MusicTrack _gameHardTheme;
    const float LightMusicVolume = 0.4f;
    const float HardMusicVolume = 0.8f;

    const float HardTimeUp = 3;
    const float HardTimeDown = 2;

    private readonly TimeActions _actions = new TimeActions(false);

    public static MusicManager Instance
    {
        get
        {
            return _instance ?? (_instance = new MusicManager());
        }
    }
    public void PlayGameMusic() {
        if (!SoundManager.Instance.IsTrackPlaying("Music/game0")) {
            SoundManager.Instance.StopAllTracks();
            _gameMainTheme = SoundManager.Instance.PlayTrack("Music/game0", LightMusicVolume);
            _gameHardTheme = SoundManager.Instance.PlayTrack("Music/game1", 0);
            // The hard track starts silent and is moved to the same sample position, so the layers
            // stay in time when they crossfade.
            _gameHardTheme.Source.timeSamples = _gameMainTheme.Source.timeSamples;
        }
        // This runs even when the music was already playing, so the game always comes back to the
        // light layer.
        FadeOutHard();
    }

    public void FadeInHard() {
        // Clearing first drops tweens still running, so the fade in and fade out never work
        // against each other.
        _actions.Clear();
        // Each tween gets its volume span divided by the fade time, for example 0.8 / 3 ≈ 0.27
        // here.
        _actions.AddAction(new TweenVolumeAction(HardMusicVolume / HardTimeUp, _gameHardTheme.Source, HardMusicVolume));
        _actions.AddAction(new TweenVolumeAction(LightMusicVolume / HardTimeUp, _gameMainTheme.Source, 0));
    }

    public void FadeOutHard() {
        _actions.Clear();
        _actions.AddAction(new TweenVolumeAction(HardMusicVolume / HardTimeDown, _gameHardTheme.Source, 0));
        _actions.AddAction(new TweenVolumeAction(LightMusicVolume / HardTimeDown, _gameMainTheme.Source, LightMusicVolume));
    }

    public void Update()
    {
        _actions.Update();
    }

    


    public void PlayMenuMusic() {
        if (!SoundManager.Instance.IsTrackPlaying("Music/main_menu")) {
            SoundManager.Instance.StopAllTracks();           
            SoundManager.Instance.PlayTrack("Music/main_menu", LightMusicVolume);
        }
         // FadeInHard and FadeOutHard read these tracks, so PlayGameMusic must run again before
         // either is called.
         _gameHardTheme = null;
         _gameMainTheme = null;
    }
}
