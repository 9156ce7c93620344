// Stand-in for UnityEngine.Renderer and UnityEngine.Material: nothing is drawn; the material keeps the
// shader values set on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        [SerializeField]
        private Material _material;

        public Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = new Material();
                }
                return _material;
            }
            set { _material = value; }
        }
    }

    public class Material : Object
    {
        [NonSerialized]
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public void SetFloat(string propertyName, float value)
        {
            _floats[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            float value;
            return _floats.TryGetValue(propertyName, out value) ? value : 0f;
        }
    }
}
