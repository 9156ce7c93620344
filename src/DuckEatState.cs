/*
 * Makes the duck hop up 50 units over 0.2 s to reach a bonus. At the top it catches the bonus,
 * plays the eat feedback and drops back to the starting Y over 0.4 s, then returns to flying.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class DuckEatState : DuckBaseState
{
    private readonly BaseBonusBehaviour _bonus;
    private readonly GameObject _eatParticlesProto;

    private float _startPosY;
    private bool _isEnding;

    public DuckEatState(DuckBehaviour duck, BaseBonusBehaviour bonus, GameObject eatParticlesProto) : base(duck)
    {
        _bonus = bonus;
        _eatParticlesProto = eatParticlesProto;
    }

    public override void Enter()
    {
        // The start Y is kept so the descent returns to exactly this height.
        _startPosY = Duck.Origin.PosY;

        Duck.DuckAnimator.EatStart();
		
		
		HOTween.To(Duck.Origin, DuckConsts.EatFlyUpTime,
            new TweenParms()
                .Prop("PosY", _startPosY + DuckConsts.EatHeight)
                .Ease(EaseType.EaseInOutQuad)
                .OnComplete(EndEat));
    }

    public override void Exit()
    {
        // Stops the hop tweens if another state interrupts, so they cannot move the duck or call
        // StartFly later.
        HOTween.Kill(Duck.Origin);
    }

    private void EndEat()
    {
        if (_bonus is FuelBehaviour)
        {
            // The achievement action is logged only for fuel bonuses.
            IPlatform.AchivSystem.LogAction("eat");
        }

        _isEnding = true;
        _bonus.Catch(Duck);
        SoundManager.PlaySound("duck_eat");

        Duck.DuckAnimator.EatEnd();
		
		HOTween.To(Duck.Origin, DuckConsts.EatFlyDownTime,
            new TweenParms()
                .Prop("PosY", _startPosY)
                .Ease(EaseType.EaseInOutQuad)
                .OnComplete(Duck.StartFly));
    }

    public override bool CanAttack
    {
        // An attack may start only during the descent, after the bonus has been caught.
        get { return _isEnding; }
    }
}
