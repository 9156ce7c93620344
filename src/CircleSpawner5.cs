/// <summary>
/// Circle index 4 with Boss05, then CircleSpawner6. Shooters carry double the frog and fugu weight.
/// </summary>
public class CircleSpawner5 : BaseCircleSpawner
{
	public CircleSpawner5() : base(4, "Characters/Boss05", new CircleSpawner6(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/Frog05", 150);
		PrepareMonster("Characters/Fugu05", 150);
		PrepareMonster("Characters/Shooter05", 300);
	}
}
