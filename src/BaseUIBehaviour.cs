using System;
using UnityEngine;

/// <summary>
/// Base of the UI behaviours. Its delayed calls run on unscaled time, so they go on while the game
/// is paused.
/// </summary>
public class BaseUIBehaviour : BaseBehaviour
{
	private readonly TimeActions _calls = new TimeActions(false);
	private readonly TimeActionsQueue _queuedCalls = new TimeActionsQueue();

	/// <summary>
	/// Calls the action after delay seconds, independently of other calls.
	/// </summary>
	protected void CallLater(float delay, Action action)
	{
		_calls.AddAction(new TimeActionDeferred(delay, action));
	}

	/// <summary>
	/// Calls the action delay seconds after the previously enqueued call has run.
	/// </summary>
	protected void EnqueueCall(float delay, Action action)
	{
		_queuedCalls.AddAction(new TimeActionDeferred(delay, action));
	}

	protected override void Update()
	{
		base.Update();
		_calls.Update();
		_queuedCalls.Update(Time.unscaledDeltaTime);
	}

	protected virtual void LateUpdate()
	{
	}
}
