/*
 * Bullet moving in a straight line at a fixed speed along a normalized direction. It is destroyed
 * once it falls _bottomDestroyBound below the camera bottom.
 */
using UnityEngine;

public class DirectBulletBehaviour : BulletBehaviour
{
	[SerializeField]
	private float _speed;

	private Vector2 _dir;

	[SerializeField]
	private float _bottomDestroyBound = 100f;

	public void SetStartProps(Vector2 pos, Vector2 dir)
	{
		_dir = dir.normalized;
		Origin.Pos = pos;
	}

	protected override void Move()
	{
		base.Move();

		Origin.Pos += _dir * _speed * Time.deltaTime;

		if (Origin.Pos.y < GameCamera.Instance.Bottom - _bottomDestroyBound)
		{
			DestroyBullet();
		}
	}
}
