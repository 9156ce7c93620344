// Stand-in for UnityEngine.Touch: one finger on the screen, in screen pixels.

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
