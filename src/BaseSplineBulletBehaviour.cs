/*
 * Moves a bullet along spline segments. Activate starts the first segment from the current
 * position and heading toward a target. Move advances the bullet each frame and turns it along its
 * path. When a segment ends, ComputeNextPos may supply another one; otherwise the object is
 * destroyed.
 */
using System;
using UnityEngine;

public class BaseSplineBulletBehaviour : BulletBehaviour
{
	private float _speed;
	private SplineMove _splineMove;

	public BaseSplineBulletBehaviour(float speed)
	{
		_speed = speed;
	}

	protected void Activate(Vector2 target, Vector2 targetDir)
	{
		Vector2 dir = MathUtils.AngleToDir(CorrectAngle(Origin.Angle));

		Vector2 speed = dir*_speed;
		Vector2 pos = Origin.Pos;

		_splineMove = new SplineMove(OnUpdatePos, pos, speed);
		_splineMove.NextPos(target, targetDir*_speed);
	}

	private void OnUpdatePos(Vector2 pos)
	{
		Origin.Pos = pos;
	}

	protected override void Move()
	{
		base.Move();

		Vector2 oldPos = Origin.Pos;
		if (!_splineMove.UpdatePos(Time.deltaTime))
		{
			Vector2 nextPos = Vector2.zero;
			if (!ComputeNextPos(ref nextPos))
			{
				// The base ComputeNextPos returns false, so without an override the bullet is
				// destroyed after its first segment.
				UnityEngine.Object.Destroy(TheObject);
			}
			else
			{
				_splineMove.NextPos(nextPos, _speed);
			}
		}
		else
		{
			Origin.Angle = CorrectAngle(MathUtils.DirToAngle(Origin.Pos - oldPos));
		}
	}

	virtual protected bool ComputeNextPos(ref Vector2 nextPos)
	{
		return false;
	}

	virtual protected float CorrectAngle(float angle)
	{
		return angle;
	}
}
