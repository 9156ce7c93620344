/*
 * Blinks sprites faster and faster over a fixed time, then leaves them fully lit and calls the
 * completion handler. The sprite overloads wrap each sprite in a BlinkLight with floor 0 and
 * darken it at once, while the BlinkLight overload keeps the caller's floors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BlinkingUpAction : BaseDeferredAction
{
	private const float MinFreq = Mathf.PI;
	private const float MaxFreq = Mathf.PI*20;

	private readonly List<BlinkLight> _lights = new List<BlinkLight>();
	private float _angle;
	private readonly Action _onCompleted;

	public BlinkingUpAction(tk2dSprite light, Action onCompleted, float time) : base(time)
	{
		_lights.Add(new BlinkLight(light));
		_onCompleted = onCompleted;
	}

	public BlinkingUpAction(IEnumerable<tk2dSprite> lights, Action onCompleted, float time) : base(time)
	{
		foreach (tk2dSprite light in lights)
		{
			_lights.Add(new BlinkLight(light));
		}
		_onCompleted = onCompleted;
	}

	public BlinkingUpAction(IEnumerable<BlinkLight> lights, Action onCompleted, float time) : base(time)
	{
		_lights.AddRange(lights);
		_onCompleted = onCompleted;
	}

	public override void Update(float deltaTime)
	{
		// Frequency rises from π to 20π rad/s with progress, from one blink per two seconds at the
		// start to ten per second at the end. (1 - cos)/2 starts at 0.
		float freq = Mathf.Lerp(MinFreq, MaxFreq, Progress);
		_angle += freq * Time.deltaTime;
		UpdateLights((-Mathf.Cos(_angle) + 1)*0.5f);
		base.Update(deltaTime);
	}

	protected override void OnActionCompleted()
	{
		UpdateLights(1);
		_onCompleted();
	}

	private void UpdateLights(float value)
	{
		foreach (BlinkLight light in _lights)
		{
			light.UpdateLight(value);
		}
	}
}
