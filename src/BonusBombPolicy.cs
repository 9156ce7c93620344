/*
 * Instant bonus that shakes the camera for QuakeTime and kills every non-boss monster among the
 * collided actors, each with a medium blast at its blood anchor.
 */
using UnityEngine;

public class BonusBombPolicy : IBonusPolicy
{
	private const float QuakeTime = 0.4f;
	private const float MaxQuakeOffset = 50;

	public BonusBombPolicy() : base("bomb") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		GameCamera.Instance.StartQuake(new CameraBlastQuake(QuakeTime, MaxQuakeOffset));
		SoundManager.PlaySound("bomb_eat");
		CollidedActorBehaviour.Iterate((CollidedActorBehaviour entity) =>
			{
				MonsterBehaviour monster = entity as MonsterBehaviour;
				if (monster && !monster.IsBoss)
				{
					EffectUtils.MediumBlast(monster.AnchorBlood.position);
					monster.Kill(false);
				}
			});
	}

	public static IBonusPolicy Create()
	{
		return new BonusBombPolicy();
	}
}
