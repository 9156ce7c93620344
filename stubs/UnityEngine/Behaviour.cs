// Stand-in for UnityEngine.Behaviour: the base of MonoBehaviour and of the engine's behaviours (Animator,
// AudioSource, Camera, Collider2D). No caller enables or disables one, so each stays enabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
