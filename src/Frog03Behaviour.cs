/// <summary>
/// A spline monster defined only by its prefab path.
/// </summary>
public class Frog03Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/SimpleFrog03";
}
