/*
 * Final circle, index 9, with no boss and no successor, so it never hands over. Earlier bosses
 * return as ordinary weighted monsters.
 */
using UnityEngine;

public class CircleSpawner10 : BaseCircleSpawner
{
	public CircleSpawner10() : base(9, null, null, 1)
	{
		PrepareMonster("Characters/Fly", 300, false);
		PrepareMonster("Characters/FlySlave", 50, false);

		PrepareMonster("Characters/Boss01", 130);
		PrepareMonster("Characters/Boss02", 120);
		PrepareMonster("Characters/Boss03", 110);
		PrepareMonster("Characters/Boss04", 100);
		PrepareMonster("Characters/Boss05", 90);
		PrepareMonster("Characters/Boss06", 80);
		PrepareMonster("Characters/Boss07", 70);
		PrepareMonster("Characters/Boss08", 60);
		PrepareMonster("Characters/Boss09", 50);

		ChangeSpawnInterval(1.5f);
	}

	protected override int ComputeGroupCount()
	{
		// A group of one releases each pick immediately.
		return 1;
	}
}
