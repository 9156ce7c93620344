/// <summary>
/// A spline monster that only sets its own prefab path.
/// </summary>
public class Frog02Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Frog02";
}
