/*
 * Tilts one 2D transform toward a target angle tied to horizontal velocity and eases it there
 * frame by frame. HorzVelocityChanged sets the target unless locked, DesiredAngle sets it
 * directly, and Move applies it.
 */
using UnityEngine;

public class AngleByVelocityChanger
{
	private readonly Transform2D _origin;
	private readonly float _maxAngleVelocity;
	private readonly float _maxAngle;
	private float _desiredAngle;
	private float _rotateVel;
	private bool _lockedAngle = false;

	public AngleByVelocityChanger(Transform2D origin, float maxAngleVelocity, float maxAngle)
	{
		_origin = origin;
		_maxAngleVelocity = maxAngleVelocity;
		_maxAngle = maxAngle;
	}

	public void LockAngle(bool locked)
	{
		_lockedAngle = locked;
	}

	public bool IsLocked()
	{
		return _lockedAngle;
	}

	public float DesiredAngle
	{
		set { _desiredAngle = value; }
	}

	public void HorzVelocityChanged(float velocity)
	{
		if (!_lockedAngle)
		{
			velocity = Mathf.Clamp(velocity, -_maxAngleVelocity, _maxAngleVelocity);
			// Velocity is clamped first, so the target stays within maxAngle and has the opposite
			// sign: maxAngle 20, maxAngleVelocity 100, velocity 50 gives -10; velocity 300 gives
			// -20.
			_desiredAngle = -_maxAngle*velocity/_maxAngleVelocity;
		}
	}

	public void Move(float deltaTime)
	{
		// Skipped on a zero frame delta; _rotateVel carries the smoothing speed between calls
		// until ClearRotateVel resets it.
		if (Time.deltaTime > 0)
		{
			_origin.Angle = Mathf.SmoothDampAngle(_origin.Angle, _desiredAngle, ref _rotateVel, 0.5f, 1000, Time.deltaTime);
		}
	}

	public void ClearRotateVel()
	{
		_rotateVel = 0;
	}
}
