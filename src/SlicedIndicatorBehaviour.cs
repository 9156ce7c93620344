using UnityEngine;

/// <summary>
/// Bar of the status bar (boost, rage): Percent from 0 to 1 is shown as the visible height of a
/// clipped sprite on this object or a child.
/// </summary>
public class SlicedIndicatorBehaviour : BaseBehaviour
{
	private tk2dClippedSprite _bar;
	private float _percent;

	protected override void Awake()
	{
		base.Awake();
		_bar = GetComponentInChildren<tk2dClippedSprite>();
	}

	public float Percent
	{
		get { return _percent; }
		set
		{
			_percent = value;
			Rect rect = _bar.ClipRect;
			rect.height = _percent;
			_bar.ClipRect = rect;
		}
	}
}
