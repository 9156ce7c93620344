/*
 * Weights for choosing which bonus to spawn, each computed from the current game state relative to
 * BaseProbability. Zero rules a bonus out and larger values favour it. The monster-based weights
 * count collided actors through CheckMonstersCount, which stops at a given cap.
 */
using System;
using UnityEngine;

public static class BonusProbability
{
	public const float BaseProbability = 100;
	public const int NumBonuses = 10;

	public static float Health()
	{
		GameSession session = GameSession.Instance;
		// With 4 total lives: full lives give 0, one left gives 3000, two left give 1000 and three
		// left give the base 100.
		if (session.TotalLifes == session.LifesLeft)
			return 0;
		if (session.LifesLeft == 1)
			return 3000;
		if (session.LifesLeft <= session.TotalLifes / 2)
			return 1000;
		return BaseProbability;
	}
	
	public static float Ressurection()
	{
		GameSession session = GameSession.Instance;
		// Zero while a resurrection bonus is held. Otherwise it is 100 on the last life with food
		// under 10%, and 30 in every other case.
		if (session.Bonuses.IsPresent("resurrection"))
			return 0;
		if (session.LifesLeft == 1 && session.GetFoodPercent() < 0.1f)
			return BaseProbability;
		return BaseProbability * 0.3f;
	}
	
	public static float Attack()
	{
		GameSession session = GameSession.Instance;
		// Bosses are looked for over all actors, since the search below stops at the first
		// non-boss that outlives one attack.
		bool hasBoss = CheckMonstersCount(1, (MonsterBehaviour m) => m.IsBoss) > 0;
		CollidedActorBehaviour actor = CollidedActorBehaviour.FindActor((CollidedActorBehaviour act) =>
			{
				MonsterBehaviour monster = act as MonsterBehaviour;
				if (monster) {
					hasBoss |= monster.IsBoss;
					return !monster.IsBoss && monster.TotalLife > session.DuckBaseAttack;						
				}
				return false;
			});
		// A boss takes precedence and gives 100. Otherwise the weight is 200 if some non-boss has
		// more life than one duck attack, and 0 if none does.
		if (hasBoss)
			return BaseProbability;
		if (actor != null)
			return BaseProbability * 2;
		return 0; 
	}

	public static float MassAttackers()
	{
		int count = CheckMonstersCount(4, (MonsterBehaviour m) =>
			{
				return !m.IsBoss && !(m is FlyBehaviour) && !(m is FlyPolymorphBehaviour);
			});
		return ProbabilityByCount(count);
	}

	public static float MassOveral()
	{
		int count = CheckMonstersCount(4, (MonsterBehaviour m) =>
			{
				return !m.IsBoss;
			});
		return ProbabilityByCount(count);
	}

	private static float ProbabilityByCount(int count)
	{
		// The callers cap counts at 4, so 4 gives 200, 2 or 3 give 100, and fewer give 0.
		if (count >= 4)
			return BaseProbability*2;
		if (count >= 2)
			return BaseProbability;
		return 0;		
	}

	private static int CheckMonstersCount(int maxCount, Predicate<MonsterBehaviour> predicate)
	{
		int count = 0;
		CollidedActorBehaviour.FindActor((CollidedActorBehaviour actor) =>
			{
				MonsterBehaviour monster = actor as MonsterBehaviour;
				if (monster && predicate(monster))
				{
					++count;
				}
				// Returning true once maxCount is reached marks the point where the actor search
				// ends.
				return count >= maxCount;
			});
		return count;
	}
}
