/// <summary>
/// Timed bonus that only plays sounds, one when caught and one when its timer runs out.
/// </summary>
public class BonusShieldPolicy : ITimeBonusPolicy
{
	public BonusShieldPolicy() : base("shield") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		base.OnCatch(duck);
		SoundManager.PlaySound("helmet_eat");
	}

	protected override void OnCompleted()
	{
		SoundManager.PlaySound("helmet_out");	
	}

	public static ITimeBonusPolicy Create()
	{
		return new BonusShieldPolicy();
	}
}
