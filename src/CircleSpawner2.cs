/// <summary>
/// Circle index 1 with Boss02, then CircleSpawner3. Flies spawn alone, while frogs, fugus and
/// shooters come in groups.
/// </summary>
public class CircleSpawner2 : BaseCircleSpawner
{
	public CircleSpawner2() : base(1, "Characters/Boss02", new CircleSpawner3(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/Frog02", 100);
		PrepareMonster("Characters/Fugu02", 100);
        PrepareMonster("Characters/Shooter02", 100);
	}
}
