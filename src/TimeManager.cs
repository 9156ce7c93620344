using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns Time.timeScale: 0 while paused, otherwise the product of the named scale items.
/// Pause requests are counted, so every SetPause(true) needs its SetPause(false).
/// </summary>
public class TimeManager
{
	private static TimeManager _instance;

	private readonly Dictionary<string, TimeScale> _scales = new Dictionary<string, TimeScale>();
	private int _pauseCount;

	public static TimeManager Instance
	{
		get { return _instance ?? (_instance = new TimeManager()); }
	}

	public void SetPause(bool pause)
	{
		if (pause)
		{
			_pauseCount++;
		}
		else
		{
			_pauseCount--;
		}
		UpdateTimeScale();
	}

	public bool IsPaused()
	{
		return _pauseCount > 0;
	}

	/// <summary>
	/// Sets every scale item back to 1 for a new level: what set them (a slow bonus, a circle
	/// entry) ends with the old level and never sets them back.
	/// </summary>
	public void ResetScales()
	{
		foreach (TimeScale item in _scales.Values)
		{
			item.Scale = 1;
		}
	}

	public TimeScale GetScaleItem(string name)
	{
		TimeScale scale;
		if (!_scales.TryGetValue(name, out scale))
		{
			scale = new TimeScale(this);
			_scales.Add(name, scale);
		}
		return scale;
	}

	public void UpdateTimeScale()
	{
		float scale = 1;
		foreach (TimeScale item in _scales.Values)
		{
			scale *= item.Scale;
		}
		Time.timeScale = IsPaused() ? 0 : scale;
	}
}
