/*
 * Rectangle of target points for spline flight, inset by the padding on both sides, with the top
 * lowered by the padding from the range's Top and the bottom at the range's Bottom. For example,
 * padding 100 with the default range spans y 874 down to 358.4.
 */
using UnityEngine;

public class MonsterFlyZone
{
	private float _top;
	private float _bottom;
	private float _left;
	private float _right;

    public MonsterFlyZone(float flyPadding, MonsterFlyRange flyRange)
	{
		_top = flyRange.Top - flyPadding;
		_bottom = flyRange.Bottom;
		_left = flyPadding;
		_right = Common.ScreenWidth - flyPadding;
	}

	public Vector2 GetNextPos()
	{
		return new Vector2(Random.Range(_left, _right), Random.Range(_top, _bottom));
	}
	
	public Vector2 GetNextTopPos()
	{
		return new Vector2(Random.Range(_left, _right), _top);
	}
	
	public void Draw()
	{
		DebugDraw.DrawRect(new Vector2(_left, _top), new Vector2(_right, _bottom));
	}
}
