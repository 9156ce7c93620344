/*
 * Makes a bonus fall with constant acceleration up to a speed limit and destroys it once it is 100
 * units below the camera bottom. It reports no collision of its own, and Catch only destroys it,
 * so subclasses are left to add any effect.
 */
using UnityEngine;

public class BaseBonusBehaviour : CollidedActorBehaviour
{
	private const float MaxFallSpeed = 300;
	private const float FallBound = 100;
	
	[SerializeField] private float _startFallSpeed;
	private float _fallSpeed;
	[SerializeField] private float _fallAccel = 500;
	
	protected override void Awake()
	{
		base.Awake();
		// The depth is set through a virtual method during Awake, so subclasses can choose a
		// different layer.
		PrepareDepth();
		
		_fallSpeed = _startFallSpeed;
	}
	
	protected virtual void PrepareDepth()
	{
		Origin.Depth = Common.DepthBonuses;
	}
	
	protected override void Move()
	{
		base.Move();
		
		// The speed is capped at 300. With a start speed of 0 and the default acceleration of 500,
		// it reaches the cap after 0.6 seconds.
		_fallSpeed += _fallAccel * Time.deltaTime;
		if(_fallSpeed > MaxFallSpeed) {
			_fallSpeed = MaxFallSpeed;
		}
		
		var pos = Origin.GlobalPos;
		pos.y -= _fallSpeed * Time.deltaTime;
		Origin.GlobalPos = pos;
		if(pos.y < GameCamera.Instance.Bottom - FallBound) {
			Object.Destroy(TheObject);
		}
	}
	
	public override bool OnCollidedWithOther (BaseActorBehaviour other)
	{
		return false;
	}
	
	public virtual void Catch(DuckBehaviour duck)
	{
		Object.Destroy(TheObject);
	}
}
