/*
 * Loops through its action queue: it idles, blinks the small light, inflates and is dangerous for
 * the attack time. Then it hides the big light, deflates and loops with the skill idle time. The
 * first loop waits GameBalance's first-attack delay instead. It also tilts toward its horizontal
 * velocity.
 */
using UnityEngine;

public class Fugu01Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Fugu01";

	private const float MaxAngleVelocity = 60f;
	
	[SerializeField] private tk2dSprite _lightSmall;
	[SerializeField] private tk2dSprite _lightBig;

	private bool _isAttack;
	private float _rotateVel = 0f;
	private float _desiredAngle;

	protected override void Awake()
	{
		base.Awake();

		float idle = GameBalance.ComputeDelayFirstAttack();
		StartLoop(idle);
	}

	public override bool IsDangerouse()
	{
		return _isAttack;
	}
	
	private void StartLoop(float idleTime)
	{
		StartIdle();
		ActionsQueue.AddAction(new TimeActionDeferred(idleTime, null));
		ActionsQueue.AddAction(new BlinkingUpAction(_lightSmall, StartAttack, Skills.BlinkTime));
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.AttackTime, null));
		ActionsQueue.AddAction(new TimeHideAction(_lightBig, delegate
		                                                     {
		                                                     	SoundManager.PlaySound("fugu_deflate");
		                                                     	StartLoop(Skills.IdleTime);
		                                                     }));
	}

	private void StartIdle()
	{
		_lightSmall.color = new Color(1f, 1f, 1f, 0f);
		_lightBig.color = new Color(1f, 1f, 1f, 0f);

		Sprite.SetSprite(Fugu01Const.SpriteIdle);

		_isAttack = false;
		ActivateEyes(true);
	}

	private void StartAttack()
	{
		_lightBig.color = Color.white;
		_lightSmall.color = new Color(1f, 1f, 1f, 0f);

		Sprite.SetSprite(Fugu01Const.SpriteAttack);

		_isAttack = true;
		SoundManager.PlaySound("fugu01_inflate");
		ActivateEyes(false);
	}
	
	protected override void OnHorzVelocityChanged(float velocity)
	{
		base.OnHorzVelocityChanged(velocity);

		velocity = Mathf.Clamp(velocity, -MaxAngleVelocity, MaxAngleVelocity);
		// Clamps velocity to plus or minus 60 and maps it linearly to a tilt of 20 to -20. For
		// example, 30 gives -10, and 120 clamps to 60, giving -20.
		_desiredAngle = -20f * velocity / MaxAngleVelocity;
	}

	protected override void Move()
	{
		base.Move();
		
		// Only damps while time advances, using a 1-second smooth time and a 500 speed cap.
		if (Time.deltaTime > 0f)
		{
			Origin.Angle = Mathf.SmoothDampAngle(Origin.Angle, _desiredAngle, ref _rotateVel, 1f, 500f, Time.deltaTime);	
		}
	}
}
