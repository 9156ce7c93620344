// Stand-in for UnityEngine.Transform: local position, rotation and scale in a parent/child hierarchy;
// world values go through the parents (full 3D with Quaternion). Enumerating gives the children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = new Vector3(1, 1, 1);

        internal Transform()
        {
        }

        private bool HasParent => !ReferenceEquals(_parent, null);

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Quaternion localRotation { get => _localRotation; set => _localRotation = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }

        public Vector3 localEulerAngles
        {
            get => _localRotation.eulerAngles;
            set => _localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 position
        {
            get => HasParent ? _parent.TransformPoint(_localPosition) : _localPosition;
            set => _localPosition = HasParent ? _parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => HasParent ? _parent.rotation * _localRotation : _localRotation;
            set => _localRotation = HasParent ? Quaternion.Inverse(_parent.rotation) * value : value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 lossyScale => HasParent ? Mul(_parent.lossyScale, _localScale) : _localScale;
        public Vector3 up => rotation * new Vector3(0, 1, 0);

        private static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        private static float Div(float a, float b) => b == 0 ? 0 : a / b;
        private static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = _localPosition + _localRotation * Mul(point, _localScale);
            return HasParent ? _parent.TransformPoint(p) : p;
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = HasParent ? _parent.InverseTransformPoint(point) : point;
            return Div(Quaternion.Inverse(_localRotation) * (p - _localPosition), _localScale);
        }

        public Transform parent { get => _parent; set => SetParent(value, true); }

        public Transform root => HasParent ? _parent.root : this;

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, _parent)) return;
            bool wasActive = _gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            Detach();
            _parent = parent;
            if (HasParent) parent._children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                _localScale = HasParent ? Div(scale, parent.lossyScale) : scale;
            }
            if (wasActive != _gameObject.activeInHierarchy) Engine.ActiveChanged(_gameObject, !wasActive);
        }

        internal void Detach()
        {
            if (HasParent) _parent._children.Remove(this);
            _parent = null;
        }

        /// <summary>
        /// Enumerates a copy of the child list, so children that are reparented or added inside a
        /// foreach do not change that pass. Unity's enumerator differs: it reads the live children
        /// by index.
        /// </summary>
        public IEnumerator GetEnumerator() => new List<Transform>(_children).GetEnumerator();
    }
}
