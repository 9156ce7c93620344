using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs all its actions at once, on scaled time or, when built with false, on unscaled time.
/// </summary>
public class TimeActions
{
	private readonly bool _scaledTime;
	private readonly List<ITimeAction> _actions = new List<ITimeAction>();
	private readonly List<ITimeAction> _updating = new List<ITimeAction>();

	public TimeActions(bool scaledTime = true)
	{
		_scaledTime = scaledTime;
	}

	public void AddAction(ITimeAction action)
	{
		_actions.Add(action);
	}

	public void Clear()
	{
		_actions.Clear();
	}

	public void Update()
	{
		if (_actions.Count == 0)
		{
			return;
		}
		float deltaTime = _scaledTime ? Time.deltaTime : Time.unscaledDeltaTime;
		// A copy is walked, because completions may add actions.
		_updating.AddRange(_actions);
		foreach (ITimeAction action in _updating)
		{
			if (action.IsActive())
			{
				action.Update(deltaTime);
			}
		}
		_updating.Clear();
		_actions.RemoveAll(action => !action.IsActive());
	}
}
