using UnityEngine;

/// <summary>
/// Short shake after a blast: it starts at maxOffset and fades linearly to zero over time seconds.
/// </summary>
public class CameraBlastQuake : ICameraQuake
{
	private readonly float _time;
	private readonly float _maxOffset;
	private float _elapsed;

	public CameraBlastQuake(float time, float maxOffset)
	{
		_time = time;
		_maxOffset = maxOffset;
	}

	public Vector2 UpdatePos()
	{
		_elapsed += Time.deltaTime;
		if (!IsActive())
		{
			return Vector2.zero;
		}
		float offset = _maxOffset * (1f - _elapsed / _time);
		return new Vector2(MathUtils.RandomRange(offset), MathUtils.RandomRange(offset));
	}

	public bool IsActive()
	{
		return _elapsed < _time;
	}
}
