/*
 * Scene actor whose Move advances whatever spawner GameSession currently holds. Swapping that
 * spawner redirects the per-frame updates.
 */
using UnityEngine;

public class MonstersSpawnerBehaviour : BaseActorBehaviour
{
	protected override void Awake()
	{
		base.Awake();
        Log.Info("=== init monsters spawner ===");
	}

	protected override void Move()
	{
		base.Move();
		GameSession.Instance.MonsterSpawner.Update(Time.deltaTime);
	}
}
