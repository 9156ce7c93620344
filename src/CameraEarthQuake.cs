using UnityEngine;

/// <summary>
/// Steady shake of a fixed strength that lasts until Active is set false.
/// </summary>
public class CameraEarthQuake : ICameraQuake
{
	private readonly float _offset;
	private bool _active = true;

	public CameraEarthQuake(float offset)
	{
		_offset = offset;
	}

	public bool Active
	{
		get { return _active; }
		set { _active = value; }
	}

	public Vector2 UpdatePos()
	{
		// The last frame returns zero, so the camera settles back in place.
		if (!_active)
		{
			return Vector2.zero;
		}
		return new Vector2(MathUtils.RandomRange(_offset), MathUtils.RandomRange(_offset));
	}

	public bool IsActive()
	{
		return _active;
	}
}
