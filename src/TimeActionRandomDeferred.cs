using System;

/// <summary>
/// A deferred action whose time is picked at random between min and max.
/// </summary>
public class TimeActionRandomDeferred : TimeActionDeferred
{
	public TimeActionRandomDeferred(float minTime, float maxTime, Action action = null)
		: base(UnityEngine.Random.Range(minTime, maxTime), action)
	{
	}
}
