/*
 * Shooter that repeats a cycle: an idle wait, a light blink followed by a left attack, a random
 * interval followed by a right attack, a one-second pause, and a light fade that restarts the
 * cycle. Each attack crossfades its animation, spawns a shot effect at the anchor and fires one
 * straight lava bullet.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Shooter05Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Shooter05";
	Animator _anim;

	[SerializeField]
	GameObject _shootEffectProto;

	[SerializeField]
	Transform _anchorShootLeft;

	[SerializeField]
	Transform _anchorShootRight;

	[SerializeField]
	float _minAttackInterval;

	[SerializeField]
	float _maxAttackInterval;

	[SerializeField]
	tk2dSprite _light;

    protected override void Awake()
    {
		base.Awake();
		_anim = GetComponent<Animator>();
	    StartLoop();
    }	

	void StartLoop()
	{
		_light.color = new Color(1, 1, 1, 0);
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime));
		ActionsQueue.AddAction(new BlinkingUpAction(_light, AttackLeft, Skills.BlinkTime));
		// The interval is drawn when the cycle is queued, so each cycle gets a new random delay.
		ActionsQueue.AddAction(new TimeActionDeferred(Random.Range(_minAttackInterval, _maxAttackInterval), AttackRight));
		ActionsQueue.AddAction(new TimeActionDeferred(1));
		ActionsQueue.AddAction(new TimeHideAction(_light, StartLoop));
	}

	void AttackLeft()
	{
		_anim.CrossFade("shooter05_left_attack", 0.1f);
		MakeShoot(_anchorShootLeft);
	}

	void AttackRight()
	{
		_anim.CrossFade("shooter05_right_attack", 0.1f);
		MakeShoot(_anchorShootRight);
	}

	void MakeShoot(Transform anchorShoot)
	{
        var pos = anchorShoot.position;
		// Forces the shot effect's depth to -10, whatever the anchor's z is.
		pos.z = -10;
		var shootEffect = (GameObject)Instantiate(_shootEffectProto, pos, anchorShoot.rotation);
		shootEffect.SetActive(true);
		BulletsFactory.CreateBulletLava(anchorShoot, 0);

        SoundManager.PlaySound("monster_spit2");
	}
}
