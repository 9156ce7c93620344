// Stand-in for UnityEngine.MonoBehaviour: the base of game scripts. The engine calls Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy and OnLevelWasLoaded on it by name (see Engine).
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
