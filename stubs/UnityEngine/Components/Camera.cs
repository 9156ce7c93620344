// Stand-in for UnityEngine.Camera: the game's orthographic pixel camera. The screen is the design
// screen (768 x 1024 pixels) and one pixel is one world unit, with the camera's position as the
// bottom-left corner, as the tk2d camera sets it up.

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Screen pixels to world units; z is kept.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var origin = transform.position;
            return new Vector3(position.x + origin.x, position.y + origin.y, position.z);
        }
    }
}
