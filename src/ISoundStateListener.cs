/// <summary>
/// Told by SoundManager when the sound or music flag changes, and of both flags when added.
/// </summary>
public interface ISoundStateListener
{
    void OnSoundStateChanged(bool enable);
    void OnMusicStateChanged(bool enable);
}
