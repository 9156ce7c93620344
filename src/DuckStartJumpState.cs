/*
 * Tweens the duck up to PosY 384 in 0.7 seconds with the attack-prepare animation. It then tweens
 * down to the flying height in 1.5 seconds with the jump-to-idle animation and fly particles after
 * 0.5 seconds. At the end it opens the first-time help popup and starts flying. Exit kills the
 * origin tweens.
 */
using Holoville.HOTween;

public class DuckStartJumpState : DuckBaseState
{
	public DuckStartJumpState(DuckBehaviour duck) : base(duck)
	{
	}

	public override void Enter()
	{		
		Duck.DuckAnimator.AttackPrepare();

		TweenUp();
	}

	public override void Exit()
	{
		HOTween.Kill(Duck.Origin);
	}

	public override bool CanAttack
	{
		get
		{
			return false;
		}
	}
	
	public override bool CanMove
	{
		get
		{
			return false;
		}
	}
	
	private void TweenUp()
	{
		HOTween.To(Duck.Origin, 0.7f,
		           new TweenParms().NewProp("PosY", 384f).Ease(EaseType.EaseOutQuart).OnComplete(TweenDown));
	}
	
	private void TweenDown()
	{
		Duck.TimeActions.AddAction(new TimeActionDeferred(0.5f, () => Duck.ActivateFlyParticles()));
		Duck.DuckAnimator.StartJumpToIdle();
		
		HOTween.To(Duck.Origin, 1.5f,
		           new TweenParms().NewProp("PosY", Duck.FlyVerticalPos).Ease(EaseType.EaseInOutSine).
		           OnComplete(() => { HelpPopup.FirstTimeOpen(); Duck.StartFly(); }));
	}
}
