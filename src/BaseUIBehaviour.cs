using System;
using UnityEngine;

/// <summary>
/// Base of the UI behaviours. Its delayed calls run on unscaled time, so they go on while the game
/// is paused.
/// </summary>
public class BaseUIBehaviour : MonoBehaviour
{
	private Transform2D _origin;
	private readonly TimeActions _calls = new TimeActions(false);
	private readonly TimeActionsQueue _queuedCalls = new TimeActionsQueue();

	public Transform2D Origin
	{
		get { return _origin ?? (_origin = new Transform2D(gameObject)); }
	}

	public GameObject TheObject
	{
		get { return gameObject; }
	}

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

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
		_calls.Update();
		_queuedCalls.Update(Time.unscaledDeltaTime);
	}

	protected virtual void LateUpdate()
	{
	}

	protected virtual void OnDestroy()
	{
	}
}
