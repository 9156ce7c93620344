// Stand-in for UnityEngine.Animator: no drawing. Play/CrossFade start a state (always from its start) whose
// animation events come from the view ("states": {"name": {"length": 1.0, "events": [[0.5, "Method"], ...]}});
// the engine ticks it each frame after Update on deltaTime x speed (unscaledDeltaTime with updateMode UnscaledTime), and each event whose time is reached
// calls SendMessage(method) on the GameObject, in order of time. A state not listed has no events.
// "defaultState" starts when the animator is enabled; a state with "loop": true starts again after its "length".
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal, UnscaledTime }

    public class Animator : Behaviour
    {
        [SerializeField]
        private JsonElement states;
        [SerializeField]
        private string defaultState;
        [SerializeField]
        private AnimatorUpdateMode _updateMode;

        private string _state;
        private float _time;
        private List<KeyValuePair<float, string>> _events = new List<KeyValuePair<float, string>>();
        private int _nextEvent;
        private int _generation;
        private float _length;
        private bool _loop;

        public float speed { get; set; } = 1f;

        /// <summary>UnscaledTime animates on real time, so an animator in a popup plays while the game is paused.</summary>
        public AnimatorUpdateMode updateMode { get => _updateMode; set => _updateMode = value; }

        private void OnEnable()
        {
            if (!string.IsNullOrEmpty(defaultState)) StartState(defaultState);
        }

        public void Play(string stateName) => StartState(stateName);

        public void CrossFade(string stateName, float transitionDuration) => StartState(stateName);

        private void StartState(string stateName)
        {
            _generation++;
            _state = stateName;
            _time = 0;
            _nextEvent = 0;
            _events.Clear();
            _loop = false;
            JsonElement state, events, value;
            if (states.ValueKind == JsonValueKind.Object && states.TryGetProperty(stateName, out state) && state.ValueKind == JsonValueKind.Object)
            {
                _length = state.TryGetProperty("length", out value) ? (float)value.GetDouble() : 0;
                _loop = state.TryGetProperty("loop", out value) && value.GetBoolean() && _length > 0;
            }
            if (states.ValueKind == JsonValueKind.Object && states.TryGetProperty(stateName, out state)
                && state.ValueKind == JsonValueKind.Object && state.TryGetProperty("events", out events))
            {
                _events = events.EnumerateArray().Select(e => new KeyValuePair<float, string>((float)e[0].GetDouble(), e[1].GetString()))
                    .OrderBy(e => e.Key).ToList();
            }
        }

        internal void Tick(float dt)
        {
            if (_state == null) return;
            float end = _time + dt;
            int generation = _generation;
            while (_nextEvent < _events.Count && _events[_nextEvent].Key <= end)
            {
                KeyValuePair<float, string> e = _events[_nextEvent++];
                _time = e.Key;
                _gameObject.SendMessage(e.Value);
                if (generation != _generation || _destroyed) return;
            }
            _time = end;
            if (_loop && _time >= _length)
            {
                float rest = _time - _length;
                StartState(_state);
                Tick(rest);
            }
        }
    }
}
