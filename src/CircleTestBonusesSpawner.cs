/*
 * Test circle on index-3 balance values with a grey backdrop, no boss and only lone flies.
 */
using UnityEngine;

public class CircleTestBonusesSpawner : BaseCircleSpawner
{
	public CircleTestBonusesSpawner() : base(3, null, null, 1)
	{
		BackColor = new Color(0.5f, 0.5f, 0.5f);
		PrepareMonster("Characters/Fly", 200, false);
	}
}
