/*
 * A jump-attack monster that tilts with horizontal velocity through an AngleByVelocityChanger,
 * stepped in Move. An attack locks the angle at 0, blinks a light, then clones the left and right
 * bullet templates with shot effects and jumps. Hiding the light unlocks the angle and schedules
 * the next attack.
 */
using UnityEngine;

public class Shooter02Behaviour : BaseMonsterJumpAttackBehaviour
{
	public const string PrefabName = "Characters/Shooter02";

	[SerializeField] private GameObject _bulletLeft;
	[SerializeField] private GameObject _bulletRight;
	[SerializeField] private tk2dSprite _light;
	
	private AngleByVelocityChanger _angleChanger;
	
	protected override void Awake()
	{
		base.Awake();
		
		_angleChanger = new AngleByVelocityChanger(Origin, Skills.FlySpeed, 20f);
		_light.color = new Color(1f, 1f, 1f, 0f);
	}
	
	protected override void OnStartAttack()
	{
		_angleChanger.LockAngle(true);
		_angleChanger.DesiredAngle = 0f;
		ActionsQueue.AddAction(new BlinkingUpAction(_light, MakeShoot, Skills.BlinkTime));
		ActionsQueue.AddAction(new TimeHideAction(_light, StartIdle));
	}

	private void StartIdle()
	{
		_angleChanger.LockAngle(false);
		ScheduleAttack(0f);
	}
	
	private void MakeShoot()
	{
		SoundManager.PlaySound("shooter02_fire");
		
		ShootJump();
		_bulletLeft.CloneWithPos();
		_bulletRight.CloneWithPos();
		ShootEffect(_bulletLeft.transform);
		ShootEffect(_bulletRight.transform);
	}

	private void ShootEffect(Transform t)
	{
		// Points the effect opposite the template's local z rotation, so a template at 0 gives
		// -180.
		EffectUtils.Shoot(t.position, t.localEulerAngles.z - 180f);
	}

	protected override void OnHorzVelocityChanged (float velocity)
	{
		base.OnHorzVelocityChanged (velocity);
		_angleChanger.HorzVelocityChanged(velocity);
	}

	protected override void Move ()
	{
		base.Move ();
		
		_angleChanger.Move(Time.deltaTime);
	}
}
