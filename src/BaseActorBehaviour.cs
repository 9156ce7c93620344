using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the moving game objects: sprite and animator, action queues on game time, and a move
/// step that stops while the game is paused or the actor is held (IsMoving false).
/// </summary>
public class BaseActorBehaviour : BaseBehaviour
{
	private tk2dSprite _sprite;
	private tk2dSpriteAnimator _animator;
	private AnimationQueue _animQueue;
	private bool _isMoving = true;
	private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();
	private readonly TimeActions _timeActions = new TimeActions();

	public tk2dSprite Sprite
	{
		get { return _sprite; }
	}

	public tk2dSpriteAnimator Animator
	{
		get { return _animator; }
	}

	public bool IsMoving
	{
		get { return _isMoving; }
		set { _isMoving = value; }
	}

	/// <summary>
	/// Actions run one after another.
	/// </summary>
	public TimeActionsQueue ActionsQueue
	{
		get { return _actionsQueue; }
	}

	/// <summary>
	/// Actions run side by side.
	/// </summary>
	public TimeActions TimeActions
	{
		get { return _timeActions; }
	}

	/// <summary>
	/// Clips played in order on Animator, each with a callback when it completes.
	/// </summary>
	protected AnimationQueue AnimQueue
	{
		get { return _animQueue ?? (_animQueue = new AnimationQueue(_animator)); }
	}

	protected override void Awake()
	{
		base.Awake();
		_sprite = PrepareSprite();
		_animator = PrepareAnimator();
	}

	protected virtual tk2dSprite PrepareSprite()
	{
		return GetComponent<tk2dSprite>();
	}

	protected virtual tk2dSpriteAnimator PrepareAnimator()
	{
		return GetComponent<tk2dSpriteAnimator>();
	}

	protected override void Update()
	{
		base.Update();
		if (_isMoving && !TimeManager.Instance.IsPaused())
		{
			_actionsQueue.Update(Time.deltaTime);
			_timeActions.Update();
			Move();
		}
		MoveUnpaused();
		DrawDebugInfo();
	}

	protected virtual void LateUpdate()
	{
	}

	protected virtual void Move()
	{
	}

	/// <summary>
	/// Runs every frame, also while the actor is held or the game is paused.
	/// </summary>
	protected virtual void MoveUnpaused()
	{
	}

	protected virtual void DrawDebugInfo()
	{
	}

	protected class AnimationQueue
	{
		private readonly tk2dSpriteAnimator _animator;
		private readonly List<string> _clips = new List<string>();
		private readonly List<Action> _callbacks = new List<Action>();

		public AnimationQueue(tk2dSpriteAnimator animator)
		{
			_animator = animator;
			_animator.AnimationCompleted += OnClipCompleted;
		}

		/// <summary>
		/// Plays the clip at once if nothing is queued, else after the queued ones.
		/// </summary>
		public void Add(string clip, Action onCompleted)
		{
			_clips.Add(clip);
			_callbacks.Add(onCompleted);
			if (_clips.Count == 1)
			{
				_animator.Play(clip);
			}
		}

		public void Clear()
		{
			_clips.Clear();
			_callbacks.Clear();
		}

		private void OnClipCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
		{
			if (_clips.Count == 0)
			{
				return;
			}
			Action callback = _callbacks[0];
			_clips.RemoveAt(0);
			_callbacks.RemoveAt(0);
			if (_clips.Count > 0)
			{
				_animator.Play(_clips[0]);
			}
			callback();
		}
	}
}
