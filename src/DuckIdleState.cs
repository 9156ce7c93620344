/*
 * The cruising state. It plays the idle animation and turns the flames on, runs a looping speed
 * sound while the speed bonus lasts, and each frame hands the first bonus that overlaps the eat
 * rectangle to the eat state. The bonus subscriptions made in Enter are removed in Exit, which
 * also turns off the flames and the loop sound.
 */
using UnityEngine;

public class DuckIdleState : DuckBaseState
{
    private AudioSource _flySound;
    private GameSession _session;

    public DuckIdleState(DuckBehaviour duck) : base(duck)
    {
        _session = GameSession.Instance;
    }

    public override void Enter()
    {
        Duck.DuckAnimator.Idle();

        Duck.ActivateFlyParticles();

        // A speed bonus already running when the state starts gets its sound at once.
        if (_session.Bonuses.IsPresent("speed"))
        {
           
            SoundManager.PlaySound("speed_start");
            _flySound = SoundManager.PlayLoop("speed_fire");
        }
        
        _session.Bonuses.BonusCompletedHandlers += OnBonusCompleted;
        _session.Bonuses.BonusCollectedHanders += OnBonusCollected;
    }

    private void OnBonusCollected(ITimeBonusPolicy bonus)
    {
        if (bonus.Id == "speed")
        {
            // Prevents a second loop from starting when a speed bonus is collected while a loop is
            // already playing.
            if (!_flySound)
            {
                SoundManager.PlaySound("speed_start");
                _flySound = SoundManager.PlayLoop("speed_fire");
            }
        }
    }

    private void OnBonusCompleted(ITimeBonusPolicy bonus)
    {
        if (bonus.Id == "speed")
        {
            if (_flySound)
            {
                SoundManager.StopLoop(_flySound);
            }
        }
    }

    public override void Exit()
    {
        _session.Bonuses.BonusCompletedHandlers -= OnBonusCompleted;
        _session.Bonuses.BonusCollectedHanders -= OnBonusCollected;

        Duck.DeactivateFlyParticles();
        if (_flySound)
        {
            SoundManager.StopLoop(_flySound);
        }
    }

    public override void Move()
    {
        base.Move();

        var eatRect = Duck.ComputeEatRect();
        var collision = CollidedActorBehaviour.FindIntersections(eatRect);

        if (collision.Count != 0)
        {
            foreach (var col in collision)
            {
                var bonus = col as BaseBonusBehaviour;
                if (bonus)
                {
                    // Only the first bonus found is eaten.
                    Duck.StartEat(bonus);
                    break;
                }
            }
        }
    }
}
