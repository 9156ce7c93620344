/*
 * Spawns one circle's monsters from a weighted list and, when given a boss prefab, brings the boss
 * in once the duck has covered the circle's distance. Subclasses register entries with
 * PrepareMonster, and the first Update builds a ProbabilityCalculator and starts a
 * self-rescheduling chain of SpawnRandomNext calls. Killing the boss stops spawning and later
 * hands GameSession to the next circle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseCircleSpawner : BaseMonsterSpawner
{
	private class MonsterProbability : IProbabilityItem
	{
		private readonly float _probability;
		public readonly string PrefabName;
		public readonly bool InGroup;

		public MonsterProbability(string prefabName, float probability, bool inGroup)
		{
			PrefabName = prefabName;
			_probability = probability;
			InGroup = inGroup;
		}

		public float Probability { get { return _probability; } }
	}

	private readonly List<MonsterProbability> _monsterSpawnList = new List<MonsterProbability>();
	private readonly List<string> _spawnGroup = new List<string>();

	private float _distance;
	private float _spawnInterval;
	private ProbabilityCalculator<MonsterProbability> _spawnCalculator;
	private readonly int _circleIndex;
	private string _bossPrefab;
	private BaseCircleSpawner _nextCircle;
	private int _groupCount;

	public BaseCircleSpawner(int circleIndex, string bossPrefab, BaseCircleSpawner nextCircle, float startDelay = 1) : base(startDelay)
	{
		_distance = GameBalance.ComputeCircleDistance(circleIndex);
		_spawnInterval = GameBalance.ComputeSpawnInterval(circleIndex);
		_circleIndex = circleIndex;
		_bossPrefab = bossPrefab;
		_nextCircle = nextCircle;

		BackColor = GameBalance.BackColors[circleIndex];
	}

	public void PrepareMonster(string prefabName, float probability, bool inGroup = true)
	{
		_monsterSpawnList.Add(new MonsterProbability(prefabName, probability, inGroup));
	}

	protected void ChangeSpawnInterval(float interval)
	{
		_spawnInterval = interval;
	}

	/// <summary>
	/// The next Update rebuilds the calculator from entries prepared after this call, re-rolls the
	/// group count and schedules another spawn.
	/// </summary>
	protected void ClearMonstersSpawnList()
	{
		_monsterSpawnList.Clear();
		_spawnCalculator = null;
	}

	public override void Update(float time)
	{
		// Built lazily, so subclass constructors finish calling PrepareMonster before the list is
		// read.
		if (_spawnCalculator == null)
		{
			_groupCount = ComputeGroupCount();
			_spawnCalculator = new ProbabilityCalculator<MonsterProbability>(_monsterSpawnList);
			ScheduleNextMonster();
		}

		base.Update(time);

		if (_bossPrefab != null)
		{
			// With 100 units left at duck speed 50, the boss arrives after about two seconds.
			_distance -= GameSession.Instance.DuckSpeed*Time.deltaTime;
			if (_distance <= 0)
			{
				GameObject boss = UGameObject.Instantiate(_bossPrefab);
				boss.GetComponent<MonsterBehaviour>().MonsterKilledHandlers += () =>
				{
					StopSpawning();
					// Two seconds after the kill the session switches spawners; with no next
					// circle this spawner stays current.
					Actions.AddAction(new TimeActionDeferred(2, () =>
					{
						if (_nextCircle != null)
						{
							GameSession.Instance.MonsterSpawner = _nextCircle;
							IPlatform.AchivSystem.LogAction("next_circle");
						}
					}));
					OnBossKilled();
				};
				_bossPrefab = null;
				OnBossSpawned();
			}
		}
	}

	public virtual void OnBossSpawned()
	{
		MusicManager.Instance.FadeInHard();
	}

	public virtual void OnBossKilled()
	{
		MusicManager.Instance.FadeOutHard();
	}

	protected virtual int ComputeGroupCount()
	{
		return GameBalance.ComputeSpawnGroup();
	}


	public override int Index { get { return _circleIndex; } }

	protected void ScheduleNextMonster()
	{
		Actions.AddAction(new TimeActionDeferred(_spawnInterval, SpawnRandomNext));
	}

	protected virtual void SpawnRandomNext()
	{
		MonsterProbability monster = _spawnCalculator.GetRandom();
		// Grouped picks wait while solo picks spawn at once. With a group count of 2, the picks
		// grouped, solo, grouped spawn the solo monster first, then both grouped ones together.
		if (monster.InGroup)
		{
			_spawnGroup.Add(monster.PrefabName);
		}
		else
		{
			SpawnMonster(monster.PrefabName);
		}

		if (_spawnGroup.Count >= _groupCount)
		{
			foreach (string prefabName in _spawnGroup)
			{
				SpawnMonster(prefabName);
			}

			_spawnGroup.Clear();
			_groupCount = ComputeGroupCount();
		}

		ScheduleNextMonster();
	}
}
