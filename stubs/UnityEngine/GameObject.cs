// Stand-in for UnityEngine.GameObject: a named node with its Transform and components, an active flag,
// component lookups (the ...InChildren ones skip inactive objects) and SendMessage by reflection.
// Objects made while a view is loaded are prototypes: not in the scene, never awoken or updated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal readonly Transform _transform;
        internal bool _activeSelf = true;
        internal readonly bool _inScene;
        internal bool _dontDestroyOnLoad;
        internal bool _pendingDestroy;

        public GameObject(string name)
        {
            this.name = name;
            _inScene = Engine.MakingPrototype == 0;
            _transform = new Transform();
            Attach(_transform);
            if (_inScene) Engine.RegisterObject(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; !(t is null); t = t._parent)
                    if (!t._gameObject._activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        internal void Attach(Component c)
        {
            c._gameObject = this;
            _components.Add(c);
            if (_inScene) Engine.RegisterComponent(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Engine.TryActivate(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type) => _components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in _components)
                if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(this, includeInactive, true, found);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(this, includeInactive, false, found);
            return found.ToArray();
        }

        // Depth first, this object first; true once the first is found when firstOnly.
        private static bool Collect<T>(GameObject go, bool includeInactive, bool firstOnly, List<T> found)
        {
            foreach (Component c in go._components)
            {
                if (!(c is T)) continue;
                found.Add((T)(object)c);
                if (firstOnly) return true;
            }
            foreach (Transform child in go._transform._children)
                if ((includeInactive || child._gameObject._activeSelf) && Collect(child._gameObject, includeInactive, firstOnly, found)) return true;
            return false;
        }

        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, false, null);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, true, value);
    }
}
