/// <summary>
/// Timed bonus whose timer never runs: OnCatch skips the base timer and UpdateTime is empty, so it
/// stays Active.
/// </summary>
public class BonusResurrectionPolicy : ITimeBonusPolicy
{
	public BonusResurrectionPolicy() : base("resurrection") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		SoundManager.PlaySound("resurrection_eat");	
	}

	protected override void OnCompleted() {}

	public override void UpdateTime(float deltaTime) {}

	public static ITimeBonusPolicy Create()
	{
		return new BonusResurrectionPolicy();
	}
}
