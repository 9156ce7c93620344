/*
 * A speed-500 spline bullet that, on Awake, shifts its start 100 left or right and sets y to 200
 * below the camera bottom. It then heads along (0, -1).
 */
using UnityEngine;

public class Shooter02BulletBehaviour : BaseSplineBulletBehaviour
{
	public const float Speed = 500f;
	public const float SideDistance = 100f;
	
	[SerializeField] private bool _isLeft;
	public Shooter02BulletBehaviour() : base(Speed)
	{
		
	}
	
	protected override void Awake()
	{
		base.Awake();

		Vector2 spawnPos = Origin.Pos;
		if (_isLeft)
		{
			spawnPos.x -= SideDistance;
		}
		else
		{
			spawnPos.x += SideDistance;
		}
		
		spawnPos.y = GameCamera.Instance.Bottom - 200f;
		
		Activate(spawnPos, new Vector2(0f, -1f));
	}
}
