/*
 * Fades sprites from full alpha down to their floor over a fixed half second, then calls the
 * optional handler.
 */
using System;
using System.Collections.Generic;

public class TimeHideAction : BaseDeferredAction
{
	private const float HideTime = 0.5f;

	private readonly Action _onCompleted;
	private List<BlinkLight> _lights = new List<BlinkLight>();

	public TimeHideAction(tk2dSprite light, Action onCompleted = null) : base(HideTime)
	{
		// zeroAlpha false leaves the sprite untouched until the first Update sets its alpha.
		_lights.Add(new BlinkLight(light, 0, false));
		_onCompleted = onCompleted;
	}

	public TimeHideAction(IEnumerable<tk2dSprite> lights, Action onCompleted = null) : base(HideTime)
	{
		foreach (tk2dSprite light in lights)
		{
			_lights.Add(new BlinkLight(light, 0, false));
		}
		_onCompleted = onCompleted;
	}

	public TimeHideAction(IEnumerable<BlinkLight> lights, Action onCompleted = null) : base(HideTime)
	{
		_lights.AddRange(lights);
		_onCompleted = onCompleted;
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		foreach (BlinkLight light in _lights)
		{
			// Runs after base.Update, so each frame uses progress that includes its own time. Lerp
			// clamps 1 - Progress into range.
			light.UpdateLight(1-Progress);
		}
	}

	protected override void OnActionCompleted()
	{
		if (_onCompleted != null)
		{
			_onCompleted();
		}
	}
}
