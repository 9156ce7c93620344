/// <summary>
/// A spline monster that adds only a prefab path to its base.
/// </summary>
public class Frog01Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/SimpleFrog01";
}
