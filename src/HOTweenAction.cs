using System;
using Holoville.HOTween;

/// <summary>
/// Starts a HOTween tween on its first update and is done when the tween completes.
/// </summary>
public class HOTweenAction : ITimeAction
{
	private readonly object _target;
	private readonly float _duration;
	private readonly TweenParms _parms;
	private readonly Action _onCompleted;
	private bool _started;
	private bool _active = true;

	public HOTweenAction(object target, float duration, TweenParms parms, Action onCompleted = null)
	{
		_target = target;
		_duration = duration;
		_parms = parms;
		_onCompleted = onCompleted;
	}

	public bool IsActive()
	{
		return _active;
	}

	public void Update(float deltaTime)
	{
		if (_started)
		{
			return;
		}
		_started = true;
		HOTween.To(_target, _duration, _parms.OnComplete(OnTweenCompleted));
	}

	private void OnTweenCompleted()
	{
		_active = false;
		if (_onCompleted != null)
		{
			_onCompleted();
		}
	}
}
