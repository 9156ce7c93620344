// Stand-in for UnityEngine.AudioSource: a silent player that keeps what it was told (clip, volume,
// loop, mute), so the host can show what the player would hear. A non-looping play lasts the clip's
// length (1 s without a clip), a looping one until Stop.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>Name of the clip, as a track view gives it; also set when clip is assigned.</summary>
        public string clipName;
        public float volume = 1f;
        public bool loop;
        public bool mute;

        [SerializeField]
        private AudioClip _clip;

        [NonSerialized]
        private bool _playing;
        [NonSerialized]
        private float _playedTime;
        [NonSerialized]
        private float _length;

        public AudioClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                clipName = value != null ? value.name : null;
            }
        }

        public bool isPlaying { get { return _playing; } }

        /// <summary>The position in samples, at 44100 samples a second.</summary>
        public int timeSamples
        {
            get { return (int)(_playedTime * 44100f); }
            set { _playedTime = value / 44100f; }
        }

        public void Play()
        {
            StartPlaying(_clip != null ? _clip.length : 1f);
        }

        public void Stop()
        {
            _playing = false;
            _playedTime = 0;
        }

        private void StartPlaying(float length)
        {
            _playing = true;
            _playedTime = 0;
            _length = length;
        }

        // Sound runs on real time, whatever Time.timeScale is.
        private void Update()
        {
            if (!_playing)
            {
                return;
            }
            _playedTime += Time.unscaledDeltaTime;
            if (!loop && _playedTime >= _length)
            {
                Stop();
            }
        }
    }
}
