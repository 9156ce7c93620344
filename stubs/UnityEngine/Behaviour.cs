// Stand-in for UnityEngine.Behaviour: a component that can be enabled or disabled; enabling runs
// OnEnable (and Awake if still due), disabling runs OnDisable, as the engine does.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (value) Engine.TryActivate(this);
                else Engine.Deactivate(this);
            }
        }

        public bool isActiveAndEnabled => _enabled && _gameObject != null && _gameObject.activeInHierarchy;
    }
}
