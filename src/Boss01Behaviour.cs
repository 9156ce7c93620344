/*
 * Drives a jump-attack boss: an attack queues a blink on an overlay sprite. The blink's callback
 * cross-fades the Animator into boss01_attack, and that animation's events then shoot and go idle.
 * Going idle hides the overlay and calls ScheduleAttack(0f) to start the next cycle.
 */
using UnityEngine;

public class Boss01Behaviour : BaseMonsterJumpAttackBehaviour
{
	public const string PrefabName = "Characters/Boss01";
	public const float BulletSpeed = 500f;

	[SerializeField] private tk2dSprite _blinkSprite;
	[SerializeField] private Transform _anchorBullet;
	[SerializeField] private float _bulletsSpread;
	
	private Animator _anim;
	
	protected override void Awake()
	{
		base.Awake();

		_anim = GetComponent<Animator>();
		_blinkSprite.color = new Color(1f, 1f, 1f, 0f);
	}
	
	protected override void OnStartAttack()
	{
		ActionsQueue.AddAction(new BlinkingUpAction(_blinkSprite, delegate
		{
			_anim.CrossFade("boss01_attack", 0.1f);
		}, Skills.BlinkTime));
	}

	/// <summary>
	/// MakeShoot and StartIdle are called by events of the boss01_attack animation.
	/// </summary>
	private void MakeShoot()
	{
		SoundManager.PlaySound("boss_puk");
		
		Vector2 pos = _anchorBullet.position;
		
		// The two bullets are mirrored around 180, so a spread of 15 sends them at 165 and 195
		// degrees.
		DownShotBehaviour.Create(pos, 180f - _bulletsSpread, BulletSpeed);
		DownShotBehaviour.Create(pos, 180f + _bulletsSpread, BulletSpeed);
		
		EffectUtils.Shoot(pos, 0f);
		
		ShootJump();
	}

	private void StartIdle()
	{
		ActionsQueue.AddAction(new TimeHideAction(_blinkSprite, null));
		ScheduleAttack(0f);
	}
}
