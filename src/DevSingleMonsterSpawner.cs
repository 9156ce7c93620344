/// <summary>
/// Development spawner that spawns the single named prefab once, on construction.
/// </summary>
public class DevSingleMonsterSpawner : BaseMonsterSpawner
{
	public DevSingleMonsterSpawner(string prefabName) : base(1)
	{
		SpawnMonster(prefabName, 1);
	}
}
