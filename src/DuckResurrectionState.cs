/*
 * Places the duck at half stage width, 200 below the camera bottom. It tweens PosY up to the
 * flying height over 2 seconds while rays and a white nimbus show. When the rise ends it hides the
 * rays and fades the nimbus, and once both finish the duck starts flying. Attack and movement are
 * refused throughout.
 */
using Holoville.HOTween;
using UnityEngine;

public class DuckResurrectionState : DuckBaseState
{
	private const float BottomStart = 200f;
	private const float ActionTime = 2f;

	private ResurrectionRaysBehaviour _raysBehaviour;
	private readonly tk2dSprite _nimbus;
	private int _lightCounter;
	
	public DuckResurrectionState(DuckBehaviour duck, tk2dSprite nimbus) : base(duck)
	{
		_nimbus = nimbus;
	}

	public override void Enter()
	{
		Origin.Pos = new Vector2(DuckLogic.HalfStageWidth, GameCamera.Instance.Bottom - BottomStart);
		
		_raysBehaviour = EffectUtils.ResurrectionRays();
		HOTween.To(Origin, ActionTime,
		           new TweenParms().
		           NewProp("PosY", Duck.FlyVerticalPos).
		           Ease(EaseType.EaseOutQuad).
		           OnComplete(OnRiseComplete));

		_nimbus.color = Color.white;
		SoundManager.PlaySound("resurrection_action");
	}

	private void OnRiseComplete()
	{
		// Counts pending fades: each of the two started fades adds one. OnLightsComplete calls
		// StartFly once the count falls back to zero.
		_lightCounter = 0;
		_raysBehaviour.Hide(OnLightsComplete);
		_lightCounter++;
		
		HOTween.To(_nimbus, 1f, new TweenParms().
		           NewProp("color", new Color(1f, 1f, 1f, 0f)).
		           Ease(EaseType.Linear).
		           OnComplete(OnLightsComplete));
		_lightCounter++;
	}

	private void OnLightsComplete()
	{
		_lightCounter--;
		if (_lightCounter <= 0)
		{
			Duck.StartFly();
		}
	}

	/// <summary>
	/// Kills both tweens so their callbacks cannot restart flying after the state is left, and
	/// destroys the rays.
	/// </summary>
	public override void Exit()
	{
		HOTween.Kill(Origin);
		HOTween.Kill(_nimbus);
		GameObject.Destroy(_raysBehaviour.TheObject);
	}

	public override bool CanAttack
	{
		get
		{
			return false;
		}
	}

	public override bool CanMove
	{
		get
		{
			return false;
		}
	}
}
