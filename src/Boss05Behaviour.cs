/*
 * Runs a repeating attack cycle for a boss through its action queue. The cycle is a random wait,
 * then a light blink that switches to the angry look. Three attacks follow (left, right, up), each
 * after its own random interval. A one-second pause then hides the angry views, and a light fade
 * returns to idle and queues the cycle again. Each attack plays a sound, an animation and a shot
 * effect, and fires two lava bullets 10 to either side.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss05Behaviour : BaseMonsterWingBehaviour
{
    public const string PrefabName = "Characters/Boss05";

	[SerializeField]
	GameObject _shootEffectProto;

	[SerializeField]
	Transform _anchorShootLeft;

	[SerializeField]
	Transform _anchorShootRight;

	[SerializeField]
	Transform _anchorShootUp;

	[SerializeField]
	float _minAttackTime;

	[SerializeField]
	float _maxAttackTime;

	[SerializeField]
	GameObject[] _angryViews;

	[SerializeField]
	tk2dSprite _light;

	[SerializeField]
	float _minAttackInterval;

	[SerializeField]
	float _maxAttackInterval;

	Animator _anim;

    protected override void Awake()
    {
		base.Awake();
		_anim = GetComponent<Animator>();
		ActivateAngry(false);
		// StartLoop queues itself again from its last action's callback, so this one call keeps
		// the cycle going.
		StartLoop();
    }

	void SetLightsAlpha(float alpha)
	{
		_light.color = new Color(1, 1, 1, alpha);
	}

	void ActivateAngry(bool active)
	{
		foreach(var view in _angryViews)
		{
			view.SetActive(active);
		}
	}

	void StartLoop()
	{
		SetLightsAlpha(0);
		ActionsQueue.AddAction(new TimeActionRandomDeferred(_minAttackTime, _maxAttackTime));
		ActionsQueue.AddAction(new BlinkingUpAction(_light, () => 
		{
			SetLightsAlpha(1);
			_anim.CrossFade("boss05_angry", 0.1f);
			ActivateAngry(true);
		}, Skills.BlinkTime));
        // Each attack is a separate deferred action, so its random interval is drawn on its own
        // and the attacks run one after another.
        ScheduleAttack("boss05_left_attack", _anchorShootLeft);
        ScheduleAttack("boss05_right_attack", _anchorShootRight);
        ScheduleAttack("boss05_up_attack", _anchorShootUp);
	    ActionsQueue.AddAction(new TimeActionDeferred(1, () => 
		{
			ActivateAngry(false);
		}));
		ActionsQueue.AddAction(new TimeHideAction(_light, () => 
		{
			_anim.CrossFade("boss05_idle", 0.1f);
			StartLoop();
		}));
	}

	void ScheduleAttack(string anim, Transform anchorShoot)
	{
		ActionsQueue.AddAction(new TimeActionRandomDeferred(_minAttackInterval, _maxAttackInterval, () =>
		{
            SoundManager.PlaySound("boss_spit");
			Log.Info("attack: " + anim);
			_anim.CrossFade(anim, 0.1f);
			var pos = anchorShoot.position;
			// Forces the effect's depth to -10, whatever the anchor's z is.
			pos.z = -10;
			var shootEffect = (GameObject)Instantiate(_shootEffectProto, pos, anchorShoot.rotation);
			shootEffect.SetActive(true);
			BulletsFactory.CreateBulletLava(anchorShoot, -10);
			BulletsFactory.CreateBulletLava(anchorShoot, 10);
			
		}));
	}
}
