using System;

/// <summary>
/// Easing equations: t time, b start value, c change in value, d duration.
/// </summary>
public static class EaseFunc
{
	public static float EaseInCirc(float t, float b, float c, float d)
	{
		t /= d;
		return -c * ((float)Math.Sqrt(1 - t * t) - 1) + b;
	}
}
