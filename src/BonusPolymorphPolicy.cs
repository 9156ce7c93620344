/*
 * Instant bonus that replaces each eligible non-boss monster with a FlyPolymorph at the same
 * position. It draws an effect at z -50 and removes the original via SilentKill.
 */
using UnityEngine;

public class BonusPolymorphPolicy : IBonusPolicy
{
	public BonusPolymorphPolicy() : base("polymorph") {}
	
	public override void OnCatch(DuckBehaviour duck)
	{
		SoundManager.PlaySound("polymorph_eat");
		CollidedActorBehaviour.Iterate((CollidedActorBehaviour entity) =>
			{
				MonsterBehaviour monster = entity as MonsterBehaviour;
				// Fly types are skipped, so monsters already turned into FlyPolymorph are not
				// replaced again.
				if (monster && !monster.IsBoss && !(monster is FlyPolymorphBehaviour) && !(monster is FlyBehaviour))
				{
					Vector3 pos = monster.Origin.GlobalPos;
					pos.z = -50;
					UGameObject.Instantiate("Effects/PolymorphEffect", pos, 0);
					UGameObject.Instantiate("Characters/FlyPolymorph", monster.Origin.GlobalPos, 0);
					monster.SilentKill();
				}
			});
	}

	public static IBonusPolicy Create()
	{
		return new BonusPolymorphPolicy();
	}
}
