/*
 * Spline-moving monster that adds nothing beyond its prefab path.
 */
using UnityEngine;

public class Frog04Behaviour : MonsterSplineBehaviour
{
    public const string PrefabName = "Characters/SimpleFrog04";
}
