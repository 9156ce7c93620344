/// <summary>
/// Circle index 6 with Boss07, then CircleSpawner8. Grouped frogs, fugus and shooters with lone
/// flies.
/// </summary>
public class CircleSpawner7 : BaseCircleSpawner
{
	public CircleSpawner7() : base(6, "Characters/Boss07", new CircleSpawner8(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/Frog07", 270);
		PrepareMonster("Characters/Fugu07", 250);
		PrepareMonster("Characters/Shooter07", 280);
	}
}
