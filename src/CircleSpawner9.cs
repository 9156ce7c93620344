/// <summary>
/// Ninth circle, index 8, with Boss09, then CircleSpawner10.
/// </summary>
public class CircleSpawner9 : BaseCircleSpawner
{
	public CircleSpawner9() : base(8, "Characters/Boss09", new CircleSpawner10(), 1)
	{
		PrepareMonster("Characters/Fly", 100, false);
		PrepareMonster("Characters/FlySlave", 100, false);
		PrepareMonster("Characters/Frog09", 330);
		PrepareMonster("Characters/Fugu09", 200);
		PrepareMonster("Characters/Shooter09", 370);
	}

	/// <summary>
	/// While the boss is up, only Fly and FlySlave spawn, every 3 seconds. The calculator is
	/// rebuilt on the next Update.
	/// </summary>
	public override void OnBossSpawned()
	{
		base.OnBossSpawned();
		ClearMonstersSpawnList();
		ChangeSpawnInterval(3);
		PrepareMonster("Characters/Fly", 100, false);
		PrepareMonster("Characters/FlySlave", 100, false);
	}
}
