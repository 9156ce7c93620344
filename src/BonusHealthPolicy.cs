/*
 * Instant bonus that restores one life; it has no effect when lives are already at the total.
 */
using UnityEngine;

public class BonusHealthPolicy : IBonusPolicy
{
	private BonusHealthPolicy() : base("health") {}

	public override void OnCatch(DuckBehaviour duck)
	{
		var gameSession = GameSession.Instance;
		if (gameSession.LifesLeft < gameSession.TotalLifes)
		{
			gameSession.LifesLeft++;
		}
	}

	public static IBonusPolicy Create()
	{
		return new BonusHealthPolicy();
	}
}
