/*
 * A bonus that stays attached until StartFall detaches it from its parent, gives it bonus depth
 * and zero angle, and starts its fall. Only then does Move run the base motion plus a sine sway.
 * Catching it spawns particles and adds a food portion.
 */
using UnityEngine;

public class FuelBehaviour : BaseBonusBehaviour
{
	[SerializeField] private GameObject _catchParticles;
	
	[SerializeField] private float _shakeAngle;
	[SerializeField] private float _shakeSpeed;
		
	private bool _isFalling;
	private float _angle;
	
	public void StartFall()
	{
		Origin.Transform.parent = null;
		_isFalling = true;
		Origin.Depth = Common.DepthBonuses;
		Origin.Angle = 0f;
	}

	protected override void PrepareDepth()
	{
		// skip set depth
	}
	
	protected override void Move ()
	{
		if (_isFalling)
		{
			base.Move ();
			_angle += _shakeSpeed * Time.deltaTime;
			Origin.Angle = Mathf.Sin(_angle) * _shakeAngle;
		}
	}
	
	public override void Catch(DuckBehaviour duck)
	{
		_catchParticles.CloneWithPos();
		GameSession.Instance.AddFoodPortion();
		
		base.Catch(duck);
	}
}
