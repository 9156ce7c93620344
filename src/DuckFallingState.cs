/*
 * Makes the duck fall off the screen using the corpse's ballistic motion and switches the
 * animation at the top of the arc. Once the duck leaves the camera, it is killed without a corpse.
 * Steering and attacks are turned off during the fall.
 */
using UnityEngine;

public class DuckFallingState : DuckBaseState
{
    private float _currentVel;

    public DuckFallingState(DuckBehaviour duck) : base(duck)
    {
    }

    public override void Enter()
    {
        _currentVel = DuckDeathBehaviour.StartVel;

        GameSession.Instance.DropSpeed();
        Duck.DuckAnimator.StartFallUp();

    }

    public override void Exit()
    {
    }

    public override void Move()
    {
        var prev = _currentVel;

        var isFall = DuckDeathBehaviour.FallStep(ref _currentVel, Duck.Origin);
        if (!isFall)
        {
            Duck.Kill(false);
            GameSession.Instance.Events.TriggerPlayerDied();
        }

        // This is true only on the frame when the velocity crosses from rising to falling.
        if (prev >= 0 && _currentVel < 0)
        {
            Duck.DuckAnimator.StartFallDown();
        }
    }

    public override bool CanAttack
    {
        get { return false; }
    }

    public override bool CanMove
    {
        get { return false; }
    }
}
