// Stand-in for UnityEngine.Object: the base of everything the engine owns. A destroyed object compares
// equal to null and converts to false; Destroy is deferred to the end of the frame; Instantiate deep-copies
// a GameObject tree and remaps references that point inside it (see Engine and Cloner).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private int _id = ++_nextId;
        private string _name = "";
        internal bool _destroyed;

        public virtual string name { get => _name; set => _name = value; }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public override int GetHashCode() => _id;

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Same(this, other as Object);
        }

        private static bool Alive(Object o) => !ReferenceEquals(o, null) && !o._destroyed;

        // As the engine compares: null equals a destroyed object; live objects compare by reference.
        private static bool Same(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return !Alive(b);
            if (ReferenceEquals(b, null)) return !Alive(a);
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => Alive(o);

        public static void Destroy(Object obj) => Engine.DestroyLater(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?._gameObject;
            if (!ReferenceEquals(go, null)) go._dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) => Cloner.Clone(original, false, default(Vector3), default(Quaternion));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, false, default(Vector3), default(Quaternion));

        internal Object ShallowCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy._id = ++_nextId;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindLive(typeof(T)).ConvertAll(o => (T)o).ToArray();
    }
}
