/*
 * Spins a Transform2D through a fixed number of full turns and writes the negated angle to it.
 * Each time the angle passes 360, one turn is counted. On the last turn the spin slows in
 * proportion to the arc left, then stops at 0 and calls the completion callback.
 */
using System;
using UnityEngine;

public class Boss02AttackAction : ITimeAction
{
	private float _angle;

	private readonly Transform2D _origin;
	private readonly Action _onCompleted;
	
	private int _rotationsLeft = Boss02Consts.AttackRotations;
	private bool _active = true;
	
	public Boss02AttackAction(Transform2D origin, Action onCompleted)
	{
		_origin = origin;
		_onCompleted = onCompleted;
	}
	
	public bool IsActive()
	{
		return _active;
	}

	public void Update(float deltaTime)
	{
		_angle += deltaTime * ComputeRotationSpeed();
		if (_angle >= 360f)
		{
			_angle -= 360f;

			_rotationsLeft--;
			if (_rotationsLeft <= 0)
			{
				_angle = 0f;
				_active = false;
				_onCompleted();
			}
		}
		_origin.Angle = -_angle;
	}

	private float ComputeRotationSpeed()
	{
		if (_rotationsLeft == 1)
		{
			// With _angle at 270 the speed is 90 * 2000 / 360 = 500, and it falls to the floor of
			// 10 near the end so the turn still finishes.
			float speed = (360f - _angle) * Boss02Consts.RotationSpeed / 360f;
			if (speed < Boss02Consts.MinRotationSpeed)
			{
				speed = Boss02Consts.MinRotationSpeed;
			}
			return speed;
		}
		
		return Boss02Consts.RotationSpeed;
	}
}
