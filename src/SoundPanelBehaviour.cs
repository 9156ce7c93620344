/*
 * Sound and music toggle buttons kept in sync with SoundManager. Clicks flip the manager's flags,
 * and the manager's listener callbacks set the toggles' state.
 */
using UnityEngine;

public class SoundPanelBehaviour : BaseBehaviour, ISoundStateListener {
    [SerializeField]
    private tk2dUIToggleControl _buttonSound;

    [SerializeField]
    private tk2dUIToggleControl _buttonMusic;

    protected override void Awake() {
        base.Awake();
        // Registered in Awake and removed in OnDestroy, so the manager stops calling this panel
        // once it is destroyed.
        SoundManager.Instance.AddListener(this);
    }

    protected override void OnDestroy() {
        SoundManager.Instance.RemoveListener(this);
        base.OnDestroy();
    }

    public void OnSoundStateChanged(bool enable) {
        _buttonSound.IsOn = enable;
    }

    public void OnMusicStateChanged(bool enable) {
        _buttonMusic.IsOn = enable;
    }

    private void OnClickSound() {
        SoundManager instance = SoundManager.Instance;
        instance.SoundsEnabled = !instance.SoundsEnabled;
    }

    private void OnClickMusic() {
        SoundManager instance = SoundManager.Instance;
        instance.MusicEnabled = !instance.MusicEnabled;
    }
}
