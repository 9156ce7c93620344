/// <summary>
/// Circle index 5 with Boss06, then CircleSpawner7. Frogs are weighted heaviest and flies spawn
/// alone.
/// </summary>
public class CircleSpawner6 : BaseCircleSpawner
{
	public CircleSpawner6() : base(5, "Characters/Boss06", new CircleSpawner7(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/Frog06", 300);
		PrepareMonster("Characters/Fugu06", 200);
		PrepareMonster("Characters/Shooter06", 200);
	}
}
