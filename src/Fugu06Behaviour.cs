/*
 * Monster that raises a swinging shield after each idle wait and light blink. The shield angle
 * follows a sine of _shieldAmpAngle scaled by _shieldAmp. The monster counts as dangerous only
 * while the shield is up and that angle lies within _shieldAmp - 30 of zero. A hit during that
 * window breaks the shield into falling parts, fades the lights and queues a new cycle; any other
 * hit goes to the base damage.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;

public class Fugu06Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Fugu06";

	[SerializeField]
	tk2dSprite _light;

	[SerializeField]
	tk2dSprite[] _eyeSprites;

	[SerializeField]
	GameObject _shield;

	[SerializeField]
	Transform _anchorAppear;

	[SerializeField]
	float _shieldAmp;

	[SerializeField]
	float _sheildSpeed;

	[SerializeField]
	GameObject[] _shieldPartsProto;

	float _shieldAmpAngle;
	Transform _shieldTransform;

	List<BlinkLight> _lights = new List<BlinkLight>();

    protected override void Awake()
    {
		base.Awake();
		_shieldTransform = _shield.transform;
		_shield.SetActive(false);
		_lights.Add(new BlinkLight(_light, 0, true));
		foreach(var light in _eyeSprites)
		{
			_lights.Add(new BlinkLight(light, 0.6f, true));
		}
		StartLoop(Skills.IdleTime);
    }

	void StartLoop(float idleTime)
	{
		ActionsQueue.AddAction(new BaseDeferredAction(idleTime));
		ActionsQueue.AddAction(new BlinkingUpAction(_lights, () => 
		{
            SoundManager.PlaySound("shield_appear");

			_shield.SetActive(true);
			// Resetting the phase makes each new shield start upright at angle 0.
			_shieldAmpAngle = 0;
			UpdateShieldAngle(0f);

			EffectUtils.AppearShield(_anchorAppear);
		}, Skills.BlinkTime));
	}

	protected override void Move()
	{
		base.Move();
		if (_shield.activeSelf)
		{
			_shieldAmpAngle += _sheildSpeed * Time.deltaTime;
			UpdateShieldAngle(ComputeShieldAngle());
		}
	}

	float ComputeShieldAngle()
	{
		// For example, amp 45 with phase 90 gives 45, and with phase 270 gives -45.
		return _shieldAmp * Mathf.Sin(MathUtils.DegToRad(_shieldAmpAngle));
	}

	void UpdateShieldAngle(float angle)
	{
		Vector3 angles = _shieldTransform.localEulerAngles;
		angles.z = angle;
		_shieldTransform.localEulerAngles = angles;
	}

	public override bool IsDangerouse()
	{
		// With _shieldAmp 45, the dangerous window is -15 to 15.
		float validAmp = _shieldAmp - 30;
		return _shield.activeSelf && MathUtils.InRange(ComputeShieldAngle(), -validAmp, validAmp);
	}

	public override void Damage(int amount, Vector2 point, float hitAngle)
	{
		if (IsDangerouse())
		{
            SoundManager.PlaySound("scythe_to_shield");

			EffectUtils.MetalHit(point);
			_shield.SetActive(false);
			// The fade and the next cycle are appended to the queue, so they run after anything
			// already queued.
			ActionsQueue.AddAction(new TimeHideAction(_lights));
			StartLoop(Skills.IdleTime);

			foreach(var proto in _shieldPartsProto)
			{
				// Each part is cloned to match the monster's current flip.
				MonsterFallingPartBehaviour.Clone(proto, Origin.IsFlipped).StartFalling();
			}
		}
		else
		{
			base.Damage(amount, point, hitAngle);
		}
    }
}
