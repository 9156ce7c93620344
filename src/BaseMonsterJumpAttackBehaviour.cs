/*
 * Gives a winged spline monster a timed attack and a hop. Awake queues the first OnStartAttack
 * after IdleTime, and subclasses call ShootJump during an attack and ScheduleAttack to queue the
 * next one. The hop tweens the vertical part of PosCustomOffset, which the base CorrectPos adds to
 * the drawn position.
 */
using Holoville.HOTween;
using UnityEngine;

public abstract class BaseMonsterJumpAttackBehaviour : BaseMonsterWingBehaviour
{
	[SerializeField]
	private float _shootJumpTime = 0.3f;
	[SerializeField]
	private float _shootJumpHeight = 50;

	protected abstract void OnStartAttack();

	protected override void Awake()
	{
		base.Awake();
		TimeActions.AddAction(new TimeActionDeferred(Skills.IdleTime, OnStartAttack));
	}
		
	/// <summary>
	/// HOTween finds this property by its name string in ShootJump, so renaming it breaks the
	/// tween.
	/// </summary>
	public float ShootOffset
	{
		get { return PosCustomOffset.y; }
		set { PosCustomOffset.y = value; }
	}

	protected void ShootJump()
	{
		// Killing running tweens and zeroing the offset first makes a restarted hop begin from
		// rest; the rise takes _shootJumpTime and the fall twice that.
		HOTween.Kill(this);
		PosCustomOffset = Vector2.zero;
		HOTween.To(this, _shootJumpTime, 
			new TweenParms().NewProp("ShootOffset", _shootJumpHeight).Ease(EaseType.EaseOutQuad).
				OnComplete(()=>
					{
						HOTween.Kill(this);
						HOTween.To(this, _shootJumpTime*2, 
							new TweenParms().NewProp("ShootOffset", 0).Ease(EaseType.EaseInOutQuad).OnComplete(OnJumpCompleted));
					}));
	}

	protected virtual void OnJumpCompleted() {}

	protected void ScheduleAttack(float overrideTime = 0)
	{
		// Zero or a negative value means the skills' IdleTime is used.
		if (overrideTime <= 0)
		{
			overrideTime = Skills.IdleTime;
		}
		TimeActions.AddAction(new TimeActionDeferred(overrideTime, OnStartAttack));
	}

	protected override void OnDestroy()
	{
		// Stops the hop tweens so that their callbacks do not run after destruction.
		HOTween.Kill(this);
		base.OnDestroy();
	}
}
