/*
 * Asteroid bullet that starts at its spawn position heading straight down and plays an appear
 * sound. As it moves, it spins at a rate drawn by MathUtils.RandomRangeSign from the configured
 * range.
 */
using UnityEngine;

public class BulletAsteroidBehaviour : DirectBulletBehaviour
{
	[SerializeField] private float _minRotation;
	[SerializeField] private float _maxRotation;

	private float _rotation;

	protected override void Awake()
	{
		base.Awake();
		SetStartProps(Origin.Pos, new Vector2(0, -1));
		_rotation = MathUtils.RandomRangeSign(_minRotation, _maxRotation);
		SoundManager.PlaySoundRandom("meteor_appear", 1, 3);
	}

	protected override void Move()
	{
		base.Move();
		Origin.Angle += _rotation*Time.deltaTime;
	}
}
