/*
 * Spins a Transform2D through a set number of full turns at constant speed, easing the last turn
 * down toward a minimum speed. It then goes inactive and calls the optional handler.
 */
using System;
using UnityEngine;

public class RotationAttackAction : ITimeAction
{
	private readonly float _rotationSpeed;
	private readonly float _minRotationSpeed;
	private int _rotationsLeft;
	private float _angle;
	private readonly Transform2D _origin;
	private readonly Action _onCompleted;
	private bool _active = true;

	public RotationAttackAction(int totalRotations, float rotationSpeed, float minRotationSpeed, Transform2D origin, Action onCompleted = null)
	{
		_rotationsLeft = totalRotations;
		_rotationSpeed = rotationSpeed;
		_minRotationSpeed = minRotationSpeed;
		_origin = origin;
		_onCompleted = onCompleted;
	}

	public bool IsActive()
	{
		return _active;
	}

	public void Update(float deltaTime)
	{
		_angle += deltaTime*ComputeRotationSpeed();
		// Angle past 360 carries into the next turn. A totalRotations of 0 or less still ends
		// after one turn.
		if (_angle >= 360)
		{
			_angle -= 360;
			_rotationsLeft--;
			if (_rotationsLeft <= 0)
			{
				_angle = 0;
				_active = false;
				if (_onCompleted != null)
				{
					_onCompleted();
				}
			}
		}
		_origin.Angle = -_angle;
	}

	private float ComputeRotationSpeed()
	{
		if (_rotationsLeft == 1)
		{
			// The last turn slows with the remaining angle: speed 720 at angle 270 gives 180,
			// floored at the minimum.
			float speed =  (360 - _angle)*_rotationSpeed/360;
			if (speed < _minRotationSpeed)
			{
				speed = _minRotationSpeed;
			}
			return speed;
		}

		return _rotationSpeed;
	}
}
