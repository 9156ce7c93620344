// Stand-in for UnityEngine.Component: a part of a GameObject; forwards the component lookups to its
// GameObject. Also holds the engine's lifecycle flags.

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken;
        internal bool _started;
        // Between OnEnable and OnDisable: enabled, on an object active in the scene.
        internal bool _running;

        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject?._transform;

        public override string name
        {
            get => _gameObject is null ? base.name : _gameObject.name;
            set { if (_gameObject is null) base.name = value; else _gameObject.name = value; }
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>(false);
        public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>(false);
    }
}
