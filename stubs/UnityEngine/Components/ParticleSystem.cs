// Stand-in for UnityEngine.ParticleSystem: no particles, only the timing the callers read back.
// It plays from its activation (play on awake, as no view turns it off), a play lasts `duration`
// seconds unless `loop` is set, and after Stop the last particles live `duration` seconds more.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool loop;
        public bool enableEmission = true;

        // Until Play or Stop is called, the system plays from its activation.
        [NonSerialized]
        private bool _controlled;
        [NonSerialized]
        private bool _stopped;
        [NonSerialized]
        private float _playTime = Time.time;
        [NonSerialized]
        private float _stopTime;

        public bool isPlaying
        {
            get
            {
                if (_controlled && _stopped)
                {
                    return false;
                }
                return loop || Time.time < _playTime + duration;
            }
        }

        private void OnEnable()
        {
            if (!_controlled)
            {
                _playTime = Time.time;
            }
        }

        public void Play()
        {
            _controlled = true;
            _stopped = false;
            _playTime = Time.time;
        }

        public void Stop()
        {
            if (isPlaying)
            {
                _stopTime = Time.time;
            }
            _controlled = true;
            _stopped = true;
        }

        /// <summary>True while playing, and for `duration` seconds after a Stop.</summary>
        public bool IsAlive()
        {
            if (isPlaying)
            {
                return true;
            }
            return _stopped && Time.time < _stopTime + duration;
        }
    }
}
