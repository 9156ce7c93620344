/*
 * Spawns a speed-600 spline bullet 200 below the camera bottom at a given x, moving along (0, -1),
 * and plays a shot effect.
 */
using UnityEngine;

public class Boss02BulletBehaviour : BaseSplineBulletBehaviour
{
	public const float Speed = 600f;
	public Boss02BulletBehaviour() : base(Speed)
	{

	}
	
	public void Activate(float posX)
	{
		Vector2 pos = new Vector2(posX, GameCamera.Instance.Bottom - 200f);
		Activate(pos, new Vector2(0f, -1f));
		EffectUtils.Shoot(Origin.Transform.position, Origin.Angle - 180f);
	}
}
