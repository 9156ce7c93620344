/*
 * Ballistic bullet. Awake picks a random speed and spin rate, and SetDirectionAngle or
 * SetDirection turns them into a velocity. Each Move applies gravity, moves, damps horizontal
 * velocity, spins, and destroys the bullet below the camera.
 */
using System;
using UnityEngine;

public class GravityBulletBehaviour : BulletBehaviour
{
	[SerializeField]
	private float _minSpeed;
	[SerializeField]
	private float _maxSpeed;

	[SerializeField]
	private float _gravity;

	[SerializeField]
	private float _horizontalDumping;

	[SerializeField]
	private float _minRotationSpeed;

	[SerializeField]
	private float _maxRotationSpeed;

	private Vector2 _velocity;
	private float _rotationSpeed;
	private float _speed;

	[SerializeField] 
	private float _bottomBound = 100f;

	protected override void Awake()
	{
		base.Awake();

		_rotationSpeed = MathUtils.RandomRangeSign(_minRotationSpeed, _maxRotationSpeed);
		_speed = UnityEngine.Random.Range(_minSpeed, _maxSpeed);
	}

	public void SetDirectionAngle(float angle)
	{
		_velocity = MathUtils.AngleToDir(angle)*_speed;
	}

	public void SetDirection(Vector2 dir)
	{
		// dir is not normalized here, so its length scales the speed; a vector of length 2 doubles
		// it.
		_velocity = dir*_speed;
	}
	
	protected override void Move()
	{
		base.Move();

		_velocity.y -= _gravity * Time.deltaTime;
		Origin.Pos += _velocity*Time.deltaTime;

		// Damping runs after the position step, so it affects movement only from the next frame.
		_velocity.x = MathUtils.DampValue(_velocity.x, _horizontalDumping*Time.deltaTime);

		Origin.Angle += _rotationSpeed * Time.deltaTime;

		if (Origin.Pos.y < GameCamera.Instance.Bottom - _bottomBound)
		{
			DestroyBullet();
		}

	}

}
