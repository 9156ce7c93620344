using UnityEngine;

/// <summary>
/// Lets a monster adjust the spline flight that MonsterSplineFly computes for it.
/// </summary>
public interface IMonsterFlyPolicy
{
	Vector2 ComputeNextPos(Vector2 defaultPos);
	float ComputeNextSpeed(float defaultSpeed);
	void OnNextPosComputed();
	Vector2 CorrectPos(Vector2 computedPos);
}
