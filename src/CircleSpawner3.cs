/// <summary>
/// Circle index 2 with Boss03, then CircleSpawner4. Lone flies plus grouped frogs, fugus and
/// shooters.
/// </summary>
public class CircleSpawner3 : BaseCircleSpawner
{
	public CircleSpawner3() : base(2, "Characters/Boss03", new CircleSpawner4(), 1)
	{
		PrepareMonster("Characters/Fly", 150, false);
		PrepareMonster("Characters/FlySlave", 150, false);
		PrepareMonster("Characters/SimpleFrog03", 130);
		PrepareMonster("Characters/Fugu03", 140);
		PrepareMonster("Characters/Shooter03", 130);
	}
}
