/// <summary>
/// Timed bonus that only adds sounds: base OnCatch starts the timer, one sound plays on catch and
/// another on expiry.
/// </summary>
public class BonusAttackPolicy : ITimeBonusPolicy
{
	public BonusAttackPolicy() : base("attack")
	{
	}

	public override void OnCatch(DuckBehaviour duck)
	{
		base.OnCatch(duck);
		SoundManager.PlaySound("chainsaw_eat");
	}

	protected override void OnCompleted()
	{
		SoundManager.PlaySound("chainsaw_disapear");
	}

	public static ITimeBonusPolicy Create()
	{
		return new BonusAttackPolicy();
	}
}
