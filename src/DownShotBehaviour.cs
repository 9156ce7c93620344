/*
 * Fireball bullet travelling along a fixed direction, straight down by default, with optional
 * spin. It is destroyed 100 units below the camera bottom.
 */
using UnityEngine;

public class DownShotBehaviour : BulletBehaviour
{
	private const float BottomBound = 100f;

	private const float MinRotationSpeed = 300;
	private const float MaxRotationSpeed = 600;

	[SerializeField]
	private float _speed;

	private float _rotationSpeed;

	[SerializeField] private bool _rotate = true;

	private Vector2 _direction = new Vector2(0, -1);
	
	protected override void Awake()
	{
		base.Awake();

		// The spin rate is drawn once per bullet from the two rotation constants through
		// RandomRangeSign.
		_rotationSpeed = MathUtils.RandomRangeSign(MinRotationSpeed, MaxRotationSpeed);
	}

	protected override void Move()
	{
		base.Move();

		if (_rotate)
		{
			Origin.Angle += _rotationSpeed * Time.deltaTime;
		}

		var pos = Origin.Pos;

		pos += _direction*_speed*Time.deltaTime;
		Origin.Pos = pos;

		if (pos.y < GameCamera.Instance.Bottom - BottomBound)
		{
			DestroyBullet();
		}
	}

	/// <summary>
	/// Position, direction and speed are set after activation, so they replace whatever the prefab
	/// held. The angle becomes a direction vector through MathUtils.AngleToDir.
	/// </summary>
	public static void Create(Vector2 pos, float angle, float speed)
	{
		var prefab = Resources.Load("Bullets/BulletFireBall");
		var instance = (GameObject) Instantiate(prefab);
		var behaviour = instance.GetComponent<DownShotBehaviour>();
		
		instance.SetActive(true);

		behaviour.Origin.Pos = pos;
		behaviour._direction = MathUtils.AngleToDir(angle);
		behaviour._speed = speed;
	}
}
