/*
 * Jump-attacking shooter. Each attack queues a blink of its light, and when that ends it
 * crossfades to the attack animation and jumps. It then fires a DownShotBehaviour bullet from the
 * bullet anchor at _bulletSpeed, with a sound and a shot effect.
 */
using UnityEngine;

public class Shooter09Behaviour : BaseMonsterJumpAttackBehaviour
{
	public const string PrefabName = "Characters/Shooter09";
	
	[SerializeField] private float _bulletSpeed;
    [SerializeField] private tk2dSprite _light;
	
	[SerializeField] private Transform _anchorBullet;

	private Animator _anim;
	
	protected override void Awake()
	{
		base.Awake();
        // The light starts fully transparent, so it is only seen while blinking.
        _light.color = new Color(1, 1, 1, 0);
        _anim = GetComponent<Animator>();
	}
	
	protected override void OnStartAttack()
	{
        ActionsQueue.AddAction(new BlinkingUpAction(_light, () =>
        {
            _anim.CrossFade("shooter09_attack", .1f);
            ShootJump();
            MakeShoot();
        }, Skills.BlinkTime));
	}
	
	private void TriggerAttackEnd()
	{
		// Hides the light, then schedules the next attack with 0.
		ActionsQueue.AddAction(new TimeHideAction(_light, () => ScheduleAttack(0)));
	}
	
	private void MakeShoot()
	{
        SoundManager.PlaySound("shooter07_attack");
		
		var pos = (Vector2)_anchorBullet.position;
		DownShotBehaviour.Create(pos, 180, _bulletSpeed);
		EffectUtils.Shoot(pos, 0);
	}
}
