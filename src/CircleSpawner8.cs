/// <summary>
/// Circle index 7 with Boss08, then CircleSpawner9. Frogs, shooters and fugus are weighted equally.
/// </summary>
public class CircleSpawner8 : BaseCircleSpawner
{
	public CircleSpawner8() : base(7, "Characters/Boss08", new CircleSpawner9(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/Frog08", 300);
		PrepareMonster("Characters/Shooter08", 300);
		PrepareMonster("Characters/Fugu08", 300);
	}
}
