/// <summary>
/// Timed bonus that sets the session speed multiplier to 3 when caught and back to 1 when it
/// expires.
/// </summary>
public class BonusSpeedPolicy : ITimeBonusPolicy
{
	public BonusSpeedPolicy() : base("speed") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		base.OnCatch(duck);
		GameSession.Instance.ApplySpeedMultiplier(3);
	}

	protected override void OnCompleted()
	{
		GameSession.Instance.ApplySpeedMultiplier(1);
	}

	public static IBonusPolicy Create()
	{
		return new BonusSpeedPolicy();
	}
}
