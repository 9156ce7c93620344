/*
 * A fly that releases its attached fuel to fall when killed.
 */
using UnityEngine;

public class FlySlaveBehaviour : FlyBehaviour
{
	public const string PrefabName = "Characters/FlySlave";

	[SerializeField] private FuelBehaviour _fuel;

	protected override void OnKilled ()
	{
		_fuel.StartFall();
	}
}
