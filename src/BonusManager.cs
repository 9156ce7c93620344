/*
 * Spawns bonus bubbles at a given position, either with a chosen policy or with one picked at
 * random. A single shared instance, created on first access, holds a ProbabilityCalculator over
 * builders that each pair a policy factory with a Probability value. A random request draws one
 * builder, runs its factory, and spawns a bubble only when the resulting policy is not null.
 */
using System;
using UnityEngine;

public class BonusManager
{
	private static BonusManager _instance;

	public static BonusManager Instance
	{
		get
		{
			// Created on the first read, then reused by every later call.
			return _instance ?? (_instance = new BonusManager());
		}
	}

	private readonly ProbabilityCalculator<BonusBuilder> _probability;

	public BonusManager()
	{
		// Several builders pass no probability function and so take BaseProbability; the bomb and
		// polymorph entries share the MassAttackers function.
		var items = new[]
		{
			new BonusBuilder(NullBonusPolicy.Create, null),
			new BonusBuilder(BonusHealthPolicy.Create, BonusProbability.Health),
			new BonusBuilder(BonusBombPolicy.Create, BonusProbability.MassAttackers),
			new BonusBuilder(BonusIcePolicy.Create, BonusProbability.MassOveral),
			new BonusBuilder(BonusAttackPolicy.Create, BonusProbability.Attack),
			new BonusBuilder(BonusSlowPolicy.Create, null),
			new BonusBuilder(BonusResurrectionPolicy.Create, BonusProbability.Ressurection),
			new BonusBuilder(BonusShieldPolicy.Create, null),
			new BonusBuilder(BonusPolymorphPolicy.Create, BonusProbability.MassAttackers),
			new BonusBuilder(BonusSpeedPolicy.Create, null)
		};

		_probability = new ProbabilityCalculator<BonusBuilder>(items);
	}

	private IBonusPolicy GetRandomPolicy()
	{
		// Each call runs the drawn builder's factory, so a fresh policy comes back every time.
		return _probability.GetRandom().Create();
	}

	public void CreateRandomBonus(Vector2 pos)
	{
		var policy = GetRandomPolicy();
		// A null policy, from whatever factory was drawn, spawns nothing.
		if (policy != null) {
			CreateBonus(policy, pos);
		}
	}

	public void CreateBonus(IBonusPolicy policy, Vector2 pos)
	{
		var bubble = UGameObject.Instantiate("Bonuses/BubbleBonus", pos);
		var behaviour = bubble.GetComponent<BubbleBonusBehaviour>();
		// The bubble gets its policy only after it has been instantiated at pos.
		behaviour.InitPolicy(policy);
	}

	#region Private class

	private class BonusBuilder : IProbabilityItem
	{
		private readonly Func<float> _probability;
		private readonly Func<IBonusPolicy> _factory;

		public BonusBuilder(Func<IBonusPolicy> factory, Func<float> probability)
		{
			_probability = probability;
			_factory = factory;
		}

		#region IProbabilityItem

		public float Probability
		{
			get
			{
				if (_probability == null) {
					// A builder given no weight function falls back to the fixed BaseProbability, so
					// it counts the same as a type whose function returns BaseProbability.
					return BonusProbability.BaseProbability;
				}
				return _probability();
			}
		}

		public IBonusPolicy Create()
		{
			return _factory();
		}

		#endregion
	}

	#endregion
}
