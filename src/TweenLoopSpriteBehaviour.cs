using UnityEngine;

/// <summary>
/// Repeats the HOTween tweens a subclass adds on its sprite: each time the tween reported through
/// OnTweenCompleted ends, the tweens are added again. The loop starts with the object.
/// </summary>
public abstract class TweenLoopSpriteBehaviour : BaseBehaviour
{
	private tk2dSprite _sprite;
	private bool _looping;

	protected tk2dSprite Sprite
	{
		get { return _sprite; }
	}

	protected override void Awake()
	{
		base.Awake();
		_sprite = GetComponent<tk2dSprite>();
	}

	protected override void Start()
	{
		base.Start();
		_looping = true;
		AddTweens();
	}

	protected override void OnDestroy()
	{
		StopLoop();
		base.OnDestroy();
	}

	/// <summary>
	/// Adds the tweens of one cycle; one of them must call OnTweenCompleted when it ends.
	/// </summary>
	protected abstract void AddTweens();

	protected abstract void RemoveTweens();

	/// <summary>
	/// Plays one cycle from the start and ends the loop after it.
	/// </summary>
	public virtual void SingleTween()
	{
		_looping = false;
		RemoveTweens();
		AddTweens();
	}

	/// <summary>
	/// Kills the running tweens, leaving the sprite as they left it.
	/// </summary>
	public void StopLoop()
	{
		_looping = false;
		RemoveTweens();
	}

	protected void OnTweenCompleted()
	{
		if (_looping)
		{
			AddTweens();
		}
	}
}
