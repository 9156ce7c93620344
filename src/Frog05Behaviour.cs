/*
 * Spline-moving monster that defines only its prefab path.
 */
using UnityEngine;

public class Frog05Behaviour : MonsterSplineBehaviour
{
    public const string PrefabName = "Characters/Frog05";
}
