/*
 * Test spawner that prepares one monster. It also runs its own second action queue, ticked
 * alongside the base one, which drops an ice bonus at (384, 1024) every 2 seconds.
 */
using UnityEngine;

public class BonusesTestBedSpawner : BaseCircleSpawner
{
    private readonly TimeActionsQueue _actions = new TimeActionsQueue();

    public BonusesTestBedSpawner() : base(1, null, null)
    {
        BackColor = new Color(.5f, .5f, .5f);
        PrepareMonster("Characters/Fugu03", 200, false);
        EnqueueBonus();
    }

    public override void Update(float time)
    {
        base.Update(time);
		_actions.Update(time);
    }

    private void EnqueueBonus()
    {
        _actions.AddAction(new TimeActionDeferred(2, () =>
        {
            BonusManager.Instance.CreateBonus(new BonusIcePolicy(), new Vector2(384f, 1024));
            // Re-enqueueing from inside the action makes the drop repeat for as long as Update
            // keeps running.
            EnqueueBonus();
        }));
    }
}
