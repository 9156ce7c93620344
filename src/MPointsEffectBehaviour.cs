/*
 * Shows a "+N mPOINTS" label at x 384, 100 units below the top of the camera. It fades the label
 * in over 0.5 s, keeps it for 1 s, then fades it out over 1 s through a TimeActionsQueue advanced
 * in Move. The queue and the label tweens are stopped on destroy.
 */
using Holoville.HOTween;
using UnityEngine;

public class MPointsEffectBehaviour : BaseActorBehaviour
{
	[SerializeField]
	private tk2dTextMesh _label;

	private Color _startColor;
	private Color _alphaColor;
	private readonly TimeActionsQueue _actions = new TimeActionsQueue();

	/// <summary>
	/// Write-only: subclasses set it, and 50 becomes "+50mPOINTS" with no space before the suffix.
	/// </summary>
	protected int Points
	{
		set
		{
			_label.text = "+" + value + "mPOINTS";
		}
	}

	protected override void Start()
	{
		base.Start();

		Origin.PosX = 384f;
		Origin.PosY = GameCamera.Instance.Top - 100;

		// The inspector colour is the fade-in target; the label starts as the same colour with
		// zero alpha.
		_startColor = _label.color;
		_alphaColor = _startColor;
		_alphaColor.a = 0;

		_label.color = _alphaColor;

		_actions.AddAction(new HOTweenAction(_label, 0.5f, new TweenParms().NewProp("color", _startColor), null));
		_actions.AddAction(new BaseDeferredAction(1f));
		_actions.AddAction(new HOTweenAction(_label, 1f, new TweenParms().NewProp("color", _alphaColor), null));
	}

	protected override void Move()
	{
		base.Move();
		_actions.Update(Time.deltaTime);
	}

	protected override void OnDestroy()
	{
		_actions.StopAndClear();
		HOTween.Kill(_label);
		base.OnDestroy();
	}
}
