using UnityEngine;

/// <summary>
/// Waits for a fixed time, then completes; subclasses react in OnActionCompleted.
/// </summary>
public class BaseDeferredAction : ITimeAction
{
	private readonly float _time;
	private float _elapsed;
	private bool _active = true;

	public BaseDeferredAction(float time)
	{
		_time = time;
	}

	/// <summary>
	/// Elapsed share of the time, 0..1; a zero time counts as done.
	/// </summary>
	protected float Progress
	{
		get { return _time > 0 ? Mathf.Clamp01(_elapsed / _time) : 1; }
	}

	public bool IsActive()
	{
		return _active;
	}

	public virtual void Update(float deltaTime)
	{
		if (!_active)
		{
			return;
		}
		_elapsed += deltaTime;
		if (_elapsed >= _time)
		{
			// Marked done first, so the completion may queue new actions.
			_active = false;
			OnActionCompleted();
		}
	}

	protected virtual void OnActionCompleted()
	{
	}
}
