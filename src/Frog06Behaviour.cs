/*
 * Spline-moving monster whose sole addition is its prefab path.
 */
using UnityEngine;

public class Frog06Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Frog06";
}
