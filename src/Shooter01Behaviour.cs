/*
 * A jump-attack monster with separate idle and attack animator objects swapped by SwitchToAttack.
 * An attack shows the attack object and queues shooter_01_prepare with a callback that fires one
 * bullet at 180 and jumps. It then queues shooter_01_attack with a callback that returns to idle
 * and schedules the next attack.
 */
using UnityEngine;

public class Shooter01Behaviour : BaseMonsterJumpAttackBehaviour
{
	public const string PrefabName = "Characters/Shooter01";
	public const float BulletSpeed = 500f;

	[SerializeField] private Transform _anchorBullet;
	[SerializeField] private GameObject _animatorAttack;
	[SerializeField] private GameObject _animatorIdle;
	
	protected override void Awake()
	{
		// Both objects are activated before base.Awake, because GetComponentInChildren skips
		// inactive children by default and PrepareAnimator relies on it. Idle is restored right
		// after.
		_animatorAttack.SetActive(true);
		_animatorIdle.SetActive(true);
		base.Awake();

		SwitchToAttack(false);
	}

	protected override tk2dSpriteAnimator PrepareAnimator()
	{
		tk2dSpriteAnimator animator = _animatorAttack.GetComponentInChildren<tk2dSpriteAnimator>();
		if (animator == null)
		{
			Log.Waning("can't fine attack animator");
		}
		return animator;
	}
	
	protected override void OnStartAttack()
	{
		SwitchToAttack(true);

		AnimQueue.Clear();
		AnimQueue.Add("shooter_01_prepare", delegate
		                                     {
		                                     	MakeShoot();
		                                     	ShootJump();
		                                     });
		AnimQueue.Add("shooter_01_attack", delegate
		                                    {
		                                    	SwitchToAttack(false);
		                                    	ScheduleAttack(0f);
		                                    });
	}

	private void MakeShoot()
	{
		SoundManager.PlaySound("monster_spit");
		
		Vector2 pos = _anchorBullet.position;
		DownShotBehaviour.Create(pos, 180f, BulletSpeed);
		EffectUtils.Shoot(pos, 0f);
	}

	private void SwitchToAttack(bool value)
	{
		_animatorAttack.SetActive(value);
		_animatorIdle.SetActive(!value);
	}
}
