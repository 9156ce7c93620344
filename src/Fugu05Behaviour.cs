/*
 * Monster that follows its spline, blinks its lights once, then dives in a straight line toward
 * the hero's target point at rising speed. The dive happens once, because nothing is queued after
 * the blink. During the dive the monster is dangerous and ignores its spline; once it passes a
 * margin below the camera, it detaches its fire particles and destroys itself.
 */
using System;
using UnityEngine;

public class Fugu05Behaviour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Fugu05";
	const float BottomEnd = 100;

	[SerializeField]
	tk2dSprite[] _lights;

	[SerializeField]
	float _attackAccel;

	[SerializeField]
	float _maxAttackSpeed;

	bool _attacking;
	Vector2 _attackDir;
	float _attackSpeed;

    [SerializeField]
    ParticlesAutoDestroy _fireAutoDestroy;

    protected override void Awake()
    {
		base.Awake();
		HideLight();
		// The dive starts at -_maxAttackSpeed, moving away from the target, and accelerates up to
		// +_maxAttackSpeed; for example, a max of 300 and an accel of 600 reach zero after 0.5 s.
		_attackSpeed = -_maxAttackSpeed;
		ActionsQueue.AddAction(new TimeActionDeferred(Skills.IdleTime));
		ActionsQueue.AddAction(new BlinkingUpAction(_lights, StartAttacking, Skills.BlinkTime));
    }

	void StartAttacking()
	{
		SoundManager.PlaySound("fugu05_fire");

		GetComponent<Animator>().Play("fugu05_attack");
		_attacking = true;
		_attackDir = DuckBehaviour.GetDownTargetPos() - Origin.Pos;
		// The direction is fixed at the start, so the dive does not track the hero.
		_attackDir.Normalize();
	}

	public override bool IsDangerouse()
	{
		return _attacking;
	}

	void HideLight()
	{
		foreach(var sprite in _lights)
		{
			sprite.color = new Color(1, 1, 1, 0);
		}
	}

	
    protected override void Move()
    {
		if (_attacking)
		{
			_attackSpeed += _attackAccel * Time.deltaTime;
			if (_attackSpeed > _maxAttackSpeed)
			{
				_attackSpeed = _maxAttackSpeed;
			}

			Origin.Pos += _attackDir * _attackSpeed * Time.deltaTime;

			// The dive ends 100 units below the camera's bottom edge.
			if (Origin.Pos.y < (GameCamera.Instance.Bottom - BottomEnd))
			{
                _fireAutoDestroy.StopAndDetach();
				Destroy(TheObject);
			}
		}
		else
		{
			base.Move();
		}
    }

    public override void Kill (bool slashed = true, float hitAngle = 0)
    {
		if (_attacking)
		{
            // The fire is detached only if the dive has started.
            _fireAutoDestroy.StopAndDetach();
		}
		base.Kill (slashed, hitAngle);
    }
}
