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
	/// Elapsed share of the time, 0..1.
	/// </summary>
	protected float Progress
	{
		get { return Mathf.Clamp01(_elapsed / _time); }
	}

	public bool IsActive()
	{
		return _active;
	}

	public virtual void Update(float deltaTime)
	{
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
