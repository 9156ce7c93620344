/*
 * Development spawner that spawns one random prefab from a fixed list and hands SpawnRandom to
 * SpawnMonster as its callback.
 */
using UnityEngine;

public class DevRandomMonsterSpawner : BaseMonsterSpawner
{
	private string[] _monstersPrefabs = {
		"Characters/Fugu01", "Characters/Boss01", "Characters/SimpleFrog01", "Characters/Fly", "Characters/FlySlave"
	};

	public DevRandomMonsterSpawner() : base(1)
	{
		SpawnRandom();
	}

	private void SpawnRandom()
	{
		// The 0.99 factor keeps the index below the length: a value of 1 gives (int)4.95 = 4.
		string prefabName = _monstersPrefabs[(int)(Random.value*0.99f*_monstersPrefabs.Length)];
		SpawnMonster(prefabName, 1, SpawnRandom);
	}
}
