/*
 * A monster that flies straight across the screen against the wind at a random speed of 400 to
 * 600. It starts 100 beyond one side at a random height of 204.8 to 512. About half come from the
 * left, flipped and mirrored. Each one destroys itself once it is 100 past the opposite edge.
 */
using UnityEngine;

public class FlyBehaviour : MonsterBehaviour
{
	public const string PrefabName = "Characters/Fly";

	private const float MinSpeed = 400f;
	private const float MaxSpeed = 600f;
	private const float AppearBound = 100f;
	private const float AppearMinY = 204.8f;
	private const float AppearMaxY = 512f;

	private Vector2 _direction;
	private float _speed;
	private bool _fromRight;
	
	protected override void Awake()
	{
		base.Awake();

		_fromRight = Random.value > 0.5f;
		_direction = -Common.WindVelocity.normalized;
		_speed = Random.Range(MinSpeed, MaxSpeed);

		// A fly spawns 100 outside the right edge of the screen, at 868.
		Vector2 pos = new Vector2(Common.ScreenWidth + AppearBound, Random.Range(AppearMinY, AppearMaxY));
		if (!_fromRight)
		{
			Origin.Flip(true);
			// Mirrors only the x part of the wind-based heading, keeping its vertical drift.
			_direction.x = -_direction.x;
			pos.x = -AppearBound;
		}

		Origin.Pos = pos;
	}
	
	protected override void Move()
	{
		base.Move();
		
		Origin.Pos += _direction * _speed * Time.deltaTime;
		if (_fromRight)
		{
			if (Origin.Pos.x < -AppearBound)
			{
				Destroy(TheObject);
			}
		}
		else
		{
			if (Origin.Pos.x > Common.ScreenWidth + AppearBound)
			{
				Destroy(TheObject);
			}
		}
	}

	protected override void CreateBloodSplash (Vector3 pos, float hitAngle)
	{
		BloodAlphaTestBehaviour.CreateSplash(pos, hitAngle, 0.8f);
	}
}
