/*
 * Drives sprite alpha for blinking effects. BlinkLight maps a 0..1 value onto white with alpha
 * between its floor and 1, and BlinkLights collects them: lights with floor 0, eyes with floor
 * 0.6.
 */
using UnityEngine;

public class BlinkLight
{
	private float _minAlpha;
	private tk2dSprite _sprite;

	public BlinkLight(tk2dSprite sprite, float minAlpha = 0, bool zeroAlpha = true)
	{
		_minAlpha = minAlpha;
		_sprite = sprite;
		if (zeroAlpha)
		{
			UpdateLight(0);
		}
	}

	public void UpdateLight(float value)
	{
		Color color = Color.white;
		// Mathf.Lerp clamps, so a value of 0.5 with floor 0.6 gives alpha 0.8.
		color.a = Mathf.Lerp(_minAlpha, 1, value);
		_sprite.color = color;
	}
}

public class BlinkLights
{
	private readonly System.Collections.Generic.List<BlinkLight> _lights = new System.Collections.Generic.List<BlinkLight>();
	public System.Collections.Generic.List<BlinkLight> Lights { get { return _lights; } }

	public void AddLight(tk2dSprite light)
	{
		_lights.Add(new BlinkLight(light, 0, true));
	}

	public void AddEye(tk2dSprite eye)
	{
		_lights.Add(new BlinkLight(eye, 0.6f, true));
	}

	public void AddEyes(tk2dSprite[] lights)
	{
		foreach (tk2dSprite sprite in lights)
		{
			AddEye(sprite);
		}
	}
}
