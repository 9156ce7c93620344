/*
 * Over _time seconds, grows the scale from 0 toward _scale while fading the sprite from opaque to
 * transparent, then destroys the object.
 */
using UnityEngine;

public class SlowEffectBehaviour : BaseActorBehaviour
{
	[SerializeField]
	private float _scale;
	[SerializeField]
	private float _time;

	private float _currTime;

	protected override void Awake()
	{
		base.Awake();

		_currTime = _time;
		Origin.Depth = Common.DepthEffects;
	}

	protected override void Move()
	{
		base.Move();

		_currTime -= Time.deltaTime;
		if (_currTime <= 0f)
		{
			Destroy(TheObject);
		}
		else
		{
			// p is the elapsed fraction: with _time 0.5, after 0.25 s p is 0.5, so the scale is
			// half of _scale and alpha is 0.5.
			var p = 1f - _currTime/_time;
			var scale = p*_scale;
			Origin.Scale = new Vector2(scale, scale);
			Sprite.color = new Color(1, 1, 1, 1 - p);
		}
	}
}
