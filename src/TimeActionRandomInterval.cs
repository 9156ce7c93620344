/*
 * Waits a random interval from UnityEngine.Random.Range(min, max), drawn anew after each call.
 * When the summed frame times reach that interval, the timer restarts at zero, the count drops by
 * one and the action runs.
 */
using System;

/// <summary>
/// Calls the action count times, each after a random interval between min and max.
/// </summary>
public class TimeActionRandomInterval : ITimeAction
{
	private readonly Action _action;
	private readonly float _minInterval;
	private readonly float _maxInterval;
	private int _callsLeft;
	private float _elapsed;
	private float _interval;

	public TimeActionRandomInterval(Action action, float minInterval, float maxInterval, int count)
	{
		_action = action;
		_minInterval = minInterval;
		_maxInterval = maxInterval;
		_callsLeft = count;
		_interval = NextInterval();
	}

	public bool IsActive()
	{
		// A count of zero or less leaves the action inactive from the start. Update does not check
		// the count itself, so callers test IsActive first.
		return _callsLeft > 0;
	}

	public void Update(float deltaTime)
	{
		_elapsed += deltaTime;
		if (_elapsed >= _interval)
		{
			_elapsed = 0;
			_interval = NextInterval();
			_callsLeft--;
			_action();
		}
	}

	private float NextInterval()
	{
		return UnityEngine.Random.Range(_minInterval, _maxInterval);
	}
}
