/*
 * A jump-attack boss whose attack blinks a light, fires two BulletFly03 bullets and jumps. When
 * the jump completes, the light is hidden and the next attack is scheduled with no extra delay.
 * The bullets start at mirrored angles of minus and plus 45. They aim to either side of the duck's
 * down target, offset by the serialized distance.
 */
using UnityEngine;

public class Boss03Behaviour : BaseMonsterJumpAttackBehaviour
{
	public const string PrefabName = "Characters/Boss03";
	
    [SerializeField] private Transform _anchorBullet;
    [SerializeField] private Transform _anchorEffect;
    [SerializeField] private tk2dSprite _light;
    [SerializeField] private float _bulletsDistance;
	
    protected override void Awake()
    {
    	base.Awake();
    	// Starts the light fully transparent, so only the attack blink makes it visible.
    	DisableLight();
    }

    private void DisableLight()
    {
    	_light.color = new Color(1f, 1f, 1f, 0f);
    }

    protected override void OnStartAttack()
    {
    	ActionsQueue.AddAction(new BlinkingUpAction(_light, delegate
    	                                                    {
    	                                                    	MakeShoot();
    	                                                    	ShootJump();
    	                                                    }, Skills.BlinkTime));
    }

    protected override void OnJumpCompleted()
    {
    	base.OnJumpCompleted();
    	ActionsQueue.AddAction(new TimeHideAction(_light, delegate
    	                                                  {
    	                                                  	ScheduleAttack(0f);
    	                                                  }));
    }

    private void MakeShoot()
    {
    	SoundManager.PlaySound("boss_puk");
    	
    	Vector2 targetPos = DuckBehaviour.GetDownTargetPos();
    	
    	// The left bullet gets the negative angle and a target shifted left; the right bullet
    	// mirrors both.
    	BulletFly03Behaviour.Create(-Boss03Consts.BulletsStartAngle, _anchorBullet.position, targetPos - new Vector2(_bulletsDistance, 0));
    	BulletFly03Behaviour.Create(Boss03Consts.BulletsStartAngle, _anchorBullet.position, targetPos + new Vector2(_bulletsDistance, 0));
    	
    	EffectUtils.Shoot(_anchorEffect.position, 0f);
    }
}
