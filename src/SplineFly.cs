/*
 * Two-stage follower. A lead point _pos moves straight toward _destPos at _currSpeed, and the
 * origin smooth-damps after it using _currTargetTime as smoothing time and _currSpeed as top
 * speed, which rounds the path.
 */
using UnityEngine;

public class SplineFly
{
	private readonly float _flySpeed;
	private readonly float _targetTime;
	private readonly Transform2D _origin;

	private Vector3 _vel;
	private Vector2 _pos;
	private float _currTargetTime;
	private float _currSpeed;
	private Vector2 _destPos;

	public SplineFly(Transform2D origin, float flySpeed, float targetTime = 1)
	{
		_origin = origin;
		_flySpeed = flySpeed;
		_targetTime = targetTime;

		SetPos(_origin.Pos);
		// The destination equals the start, so nothing moves until SetDestination is called.
		SetDestination(_origin.Pos, _flySpeed);
	}

	public void SetPos(Vector2 pos)
	{
		_pos = _origin.Pos = pos;
		_vel = Vector3.zero;
		_currSpeed = _flySpeed;
	}

	public void SetDestination(Vector2 pos, float speed = 0, float targetTime = 0)
	{
		_destPos = pos;
		// A zero or negative speed or time falls back to the constructor's values.
		_currSpeed = speed > 0 ? speed : _flySpeed;
		_currTargetTime = targetTime > 0 ? targetTime : _targetTime;
	}

	public bool Update(float deltaTime)
	{
        var needRebuild = MathUtils.MoveVector(_pos, _destPos, _currSpeed * deltaTime, out _pos);
		_origin.Pos = Vector3.SmoothDamp(_origin.Pos, _pos, ref _vel, _currTargetTime, _currSpeed, deltaTime);
		return needRebuild;
	}

	public void Draw()
	{
		Debug.DrawLine(_pos, _destPos);
	}

	public void AddVelocity(Vector2 vel)
	{
		Vector3 vel3 = vel;
		// Adds to the smooth-damp velocity, pushing the origin off the lead point until SmoothDamp
		// pulls it back.
		_vel += vel3;
	}
}
