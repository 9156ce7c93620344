/*
 * First circle, index 0, with Boss01 and start delay 5. Constructing it builds every later circle,
 * because each constructor creates the next.
 */
using UnityEngine;

public class CircleSpawner1 : BaseCircleSpawner
{
	public CircleSpawner1() : base(0, "Characters/Boss01", new CircleSpawner2(), 5)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/SimpleFrog01", 150);
		PrepareMonster("Characters/Fugu01", 50);
        PrepareMonster("Characters/Shooter01", 50);
	}

	protected override int ComputeGroupCount()
	{
		// Integer Random.Range excludes 3, so groups hold 1 or 2 monsters.
		return Random.Range(1, 3);
	}
}
