using System.Collections.Generic;

/// <summary>
/// Runs its actions one after another: only the first one is updated, and it is dropped once done.
/// </summary>
public class TimeActionsQueue
{
	private readonly List<ITimeAction> _actions = new List<ITimeAction>();

	/// <summary>
	/// The running action, or null when the queue is empty.
	/// </summary>
	public ITimeAction Current
	{
		get { return _actions.Count > 0 ? _actions[0] : null; }
	}

	public void AddAction(ITimeAction action)
	{
		_actions.Add(action);
	}

	public void StopAndClear()
	{
		_actions.Clear();
	}

	public void Update(float deltaTime)
	{
		if (_actions.Count == 0)
		{
			return;
		}
		ITimeAction current = _actions[0];
		if (current.IsActive())
		{
			current.Update(deltaTime);
		}
		// Removed by reference: the completion may have cleared the queue or queued more actions.
		if (!current.IsActive())
		{
			_actions.Remove(current);
		}
	}
}
