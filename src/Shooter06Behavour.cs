using UnityEngine;

/// <summary>
/// Shooter that keeps to one side of the screen, chosen by its start position.
/// </summary>
public class Shooter06Behavour : MonsterSplineBehaviour
{
	public const string PrefabName = "Characters/Shooter06";

	[SerializeField]
	tk2dSprite _light;

	[SerializeField]
    tk2dSprite[] _eyeLights;

	[SerializeField]
	float _minEdge;

	[SerializeField]
	float _maxEdge;

	[SerializeField]
	Transform _anchorShoot;

	Animator _anim;
	bool _leftSide;

	System.Collections.Generic.List<BlinkLight> _lights = new System.Collections.Generic.List<BlinkLight>();

	protected override void Awake()
    {
		base.Awake();
		_lights.Add(new BlinkLight(_light, 0, true));
		foreach(var light in _eyeLights)
		{
			_lights.Add(new BlinkLight(light, 0.6f, true));
		}
		_anim = GetComponent<Animator>();

		StartLoop(Skills.IdleTime);
		// Flip uses the side that was set while the start position was corrected.
		Origin.Flip(_leftSide);
    }

	protected override Vector2 CorrectStartPos(Vector2 pos)
	{
		// A negative start x marks the left side; later movement keeps it within the edges on that
		// side.
		_leftSide = pos.x < 0;
		return base.CorrectStartPos(pos);
	}

    void StartLoop(float idleTime)
    {
        ActionsQueue.AddAction(new BaseDeferredAction(idleTime));
        ActionsQueue.AddAction(
		    new BlinkingUpAction(_lights, () =>
		        {
					_light.color = Color.white;
					_anim.CrossFade("shooter06_attack", 0.1f);
		        }, Skills.BlinkTime)
	    );
    }

	/// <summary>
	/// Called by an event of the shooter06_attack animation. It fires two lava bullets at +10
	/// and -10 degrees.
	/// </summary>
	void TriggerShoot()
	{
		Log.Info("make shoot");
		EffectUtils.Shoot(_anchorShoot);
		BulletsFactory.CreateBulletLava(_anchorShoot, 10);
		BulletsFactory.CreateBulletLava(_anchorShoot, -10);
        SoundManager.PlaySound("monster_spit2");
	}

	/// <summary>
	/// Called by the event at the end of the shooter06_attack animation. It fades the lights and
	/// queues the next loop.
	/// </summary>
	void TriggerIdle()
	{
		Log.Info("prepare idle");
		ActionsQueue.AddAction(
			new TimeHideAction(_lights, () => 
			{
				StartLoop(Skills.IdleTime);
			})
		);
	}

	public override Vector2 ComputeNextPos(Vector2 defaultPos)
	{
		return MonsterUtils.CorrectSideFlyingPos(_leftSide, _minEdge, _maxEdge, defaultPos);
	}
}
