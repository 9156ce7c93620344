/// <summary>
/// Circle index 3 with Boss04, then CircleSpawner5. Frogs outweigh fugus and shooters, and flies
/// spawn alone.
/// </summary>
public class CircleSpawner4 : BaseCircleSpawner
{
	public CircleSpawner4() : base(3, "Characters/Boss04", new CircleSpawner5(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/SimpleFrog04", 200);
		PrepareMonster("Characters/Fugu04", 150);
		PrepareMonster("Characters/Shooter04", 150);
	}
}
