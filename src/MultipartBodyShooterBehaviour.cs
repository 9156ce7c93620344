/*
 * Head-and-body monster with a shooting attack cycle. Start shows the body parts and eyes and
 * makes the light transparent. OnStartAttack freezes the tilt at zero and blinks the light up;
 * AnimateAndAttack then swaps the body parts for the attack animator, hops and shoots. When the
 * attack animation ends, the idle view returns, the light fades out and ScheduleAttack queues the
 * next attack after IdleTime.
 */
using UnityEngine;

public abstract class MultipartBodyShooterBehaviour : BaseMonsterJumpAttackBehaviour
{
	[SerializeField]
	protected GameObject _head;
	[SerializeField]
	protected GameObject _body;
	[SerializeField]
	protected float _headAngle;
	[SerializeField]
	protected float _bodyAngle;
	[SerializeField]
	protected GameObject _attackAnimator;
	[SerializeField]
	protected tk2dSprite _light;
	[SerializeField]
	protected string _attackAnimation;
	
	protected MultipartBodyAnimator _bodyAnimator;

	abstract protected void MakeShoot();

	protected override void Awake()
	{
		base.Awake();
		_bodyAnimator = new MultipartBodyAnimator(Skills.FlySpeed);
		_bodyAnimator.AddBodyPart(_head, _headAngle);
		_bodyAnimator.AddBodyPart(_body, _bodyAngle);
	}

	protected override void Start()
	{
		base.Start();
		PrepareForIdle();
		StartIdle();
	}

	/// <summary>
	/// The base sprite and animator come from the attack object, so attack clips play on it rather
	/// than on the body parts.
	/// </summary>
	protected override tk2dSprite PrepareSprite()
	{
		return _attackAnimator.GetComponent<tk2dSprite>();
	}

	protected override tk2dSpriteAnimator PrepareAnimator()
	{
		return _attackAnimator.GetComponent<tk2dSpriteAnimator>();
	}

	protected void StartIdle()
	{
		_light.color = new Color(1, 1, 1, 0);
	}

	protected void PrepareForIdle()
	{
		_bodyAnimator.SetActiveObjects(true);
		_bodyAnimator.LockAngle(false);
		_attackAnimator.SetActive(false);
		ActivateEyes(true);
	}

	protected override void OnStartAttack()
	{
		// Locking first keeps velocity updates from overwriting the zero target set next.
		_bodyAnimator.LockAngle(true);
		_bodyAnimator.SetAngleForAll(0);
		ActionsQueue.AddAction(new BlinkingUpAction(_light, AnimateAndAttack, Skills.BlinkTime));
	}

	protected virtual void AnimateAndAttack()
	{
		ActivateEyes(false);
		_bodyAnimator.SetActiveObjects(false);
		_attackAnimator.SetActive(true);
		ShootJump();
		MakeShoot();
		AnimQueue.Add(_attackAnimation, () =>
			{
				PrepareForIdle();
				ActionsQueue.AddAction(new TimeHideAction(_light, () =>
					{
						StartIdle();
						ScheduleAttack();
					}));
			});
	}

	protected override void OnHorzVelocityChanged(float velocity)
	{
		base.OnHorzVelocityChanged(velocity);
		_bodyAnimator.HorzVelocityChanged(velocity);
	}

	protected override void Move()
	{
		base.Move();
		_bodyAnimator.Move(Time.deltaTime);
	}
}
