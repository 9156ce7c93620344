using System;

/// <summary>
/// Calls the action once the time has passed; a null action only waits.
/// </summary>
public class TimeActionDeferred : BaseDeferredAction
{
	private readonly Action _action;

	public TimeActionDeferred(float time, Action action = null) : base(time)
	{
		_action = action;
	}

	protected override void OnActionCompleted()
	{
		if (_action != null)
		{
			_action();
		}
	}
}
