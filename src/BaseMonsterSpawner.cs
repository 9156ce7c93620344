/*
 * Base for spawners that place monsters on a schedule. A time-action queue is seeded with a
 * startDelay wait, and subclasses add deferred spawns to it. Update ticks the queue with the frame
 * time, and StopSpawning discards anything still queued.
 */
using UnityEngine;

public abstract class BaseMonsterSpawner
{
    private readonly TimeActionsQueue _actions = new TimeActionsQueue();
    public Color BackColor = new Color(.5f, .5f, .5f);

    protected BaseMonsterSpawner(float startDelay = 1)
    {
        _actions.AddAction(new BaseDeferredAction(startDelay));
    }

    public virtual int Index
    {
        get { return 0; }
    }

    protected TimeActionsQueue Actions
    {
        get { return _actions; }
    }

    public virtual void Update(float time)
    {
        _actions.Update(time);
    }

    protected void SpawnMonster(string prefabName, float afterTime, System.Action onSpawned = null)
    {
        // The spawn and the optional onSpawned callback both run only when this deferred action
        // fires, not at enqueue time.
        _actions.AddAction(new TimeActionDeferred(afterTime, () => 
        { 
            SpawnMonster(prefabName); 
            if (onSpawned != null)
                onSpawned();
        }));
    }

    protected void SpawnMonster(string prefabName)
    {
        UGameObject.Instantiate(prefabName);
    }
    
    protected void StopSpawning()
    {
        _actions.StopAndClear();
    }
}
