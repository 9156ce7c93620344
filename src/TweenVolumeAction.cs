using UnityEngine;

/// <summary>
/// Moves an audio source's volume towards a target at a fixed speed (volume per second).
/// </summary>
public class TweenVolumeAction : ITimeAction
{
	private readonly float _speed;
	private readonly AudioSource _source;
	private readonly float _volume;
	private bool _active = true;

	public TweenVolumeAction(float speed, AudioSource source, float volume)
	{
		_speed = speed;
		_source = source;
		_volume = volume;
	}

	public bool IsActive()
	{
		return _active;
	}

	public void Update(float deltaTime)
	{
		float volume = MathUtils.Move(_source.volume, _volume, _source.volume, _speed * deltaTime);
		_source.volume = volume;
		_active = volume != _volume;
	}
}
