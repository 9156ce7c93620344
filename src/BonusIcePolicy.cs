/// <summary>
/// Timed bonus that freezes non-boss monsters on catch and unfreezes non-bosses on expiry. The
/// expiry pass walks the actors present at that moment, so it also reaches monsters that arrived
/// after the catch.
/// </summary>
public class BonusIcePolicy : ITimeBonusPolicy
{
	public BonusIcePolicy() : base("ice") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		base.OnCatch(duck);
		SoundManager.PlaySound("ice_eat");
		CollidedActorBehaviour.Iterate((CollidedActorBehaviour entity) =>
			{
				MonsterBehaviour unit = entity as MonsterBehaviour;
				if (unit && !unit.IsBoss)
				{
					IceBlockCharmsBehaviour.Freeze(unit);
				}
			});
	}

	protected override void OnCompleted()
	{
		CollidedActorBehaviour.Iterate((CollidedActorBehaviour entity) =>
			{
				MonsterBehaviour unit = entity as MonsterBehaviour;
				if (unit && !unit.IsBoss)
				{
					IceBlockCharmsBehaviour.Unfreeze(unit);
				}
			});
	}

	public static ITimeBonusPolicy Create()
	{
		return new BonusIcePolicy();
	}
}
