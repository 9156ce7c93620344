/*
 * Shield projectile that eases toward a target point set by its controller. It turns to face its
 * frame-to-frame movement and reports its own destruction to the listener.
 */
using UnityEngine;

public class ShieldBulletBehaviour : BulletBehaviour
{
	private Vector2 _destPos;
	private IShieldBulletListener _listener;
	private Vector3 _vel = new Vector3(0, -5000, 0);

	public void StartFrom(Vector2 pos, IShieldBulletListener listener)
	{
		_destPos = Origin.Pos = pos;
		_listener = listener;
	}

	public void UpdateDestPos(Vector2 pos)
	{
		_destPos = pos;
	}

	protected override void Move()
	{
		base.Move();
		var oldPos = Origin.Pos;
		// SmoothDamp uses 0.1 s smoothing and a 2000 speed cap. _vel carries over between frames
		// and starts pointing down.
		Origin.Pos = Vector3.SmoothDamp(Origin.Pos, _destPos, ref _vel, 0.1f, 2000);
		var dir = UVec2.Direction(oldPos, Origin.Pos);
		Origin.Angle = MathUtils.DirToAngle(dir);
	}

	protected override void OnDestroy()
	{
		_listener.OnShieldDestroyed(this);
		base.OnDestroy();
	}
}
