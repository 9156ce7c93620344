/*
 * Repeats a blood effect at this object's position once per second. Each deferred action creates
 * either a hit, with z lowered by 0.1, or a splash with a random factor between 0.7 and 1.2. It
 * then enqueues the next action. The queue advances only in Update, by the frame's delta time.
 */
using System;
using UnityEngine;

public class BloodTestBehaviour : BaseBehaviour
{
    [SerializeField]
    private bool _isHit;

    private readonly TimeActionsQueue _actions = new TimeActionsQueue();
 
    protected override void Awake()
    {
        base.Awake();
        EnqueueSplash();
    }

    protected override void Update()
    {
        base.Update();
        _actions.Update(Time.deltaTime);
    }

    private void EnqueueSplash()
    {
        _actions.AddAction(new TimeActionDeferred(1f, () =>
        {
            if (_isHit)
            {
                var pos = Origin.Transform.position;
                pos.z -= 0.1f;
                BloodAlphaTestBehaviour.CreateHit(pos, 70f);
            }
            else
            {
                BloodAlphaTestBehaviour.CreateSplash(Origin.GlobalPos, 70f, UnityEngine.Random.Range(0.7f, 1.2f));
            }
            EnqueueSplash();
        }));
    }
}
