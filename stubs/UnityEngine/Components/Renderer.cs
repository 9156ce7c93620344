// Stand-in for UnityEngine.Renderer and UnityEngine.Material: nothing is drawn; the material takes the
// shader values set on it and drops them (nothing reads them back).

namespace UnityEngine
{
    public class Renderer : Component
    {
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
        }
    }

    public class Material : Object
    {
        public void SetFloat(string propertyName, float value)
        {
        }
    }
}
