/// <summary>
/// One named factor of the game's time scale; setting it updates Time.timeScale at once.
/// </summary>
public class TimeScale
{
	private readonly TimeManager _manager;
	private float _scale = 1;

	public TimeScale(TimeManager manager)
	{
		_manager = manager;
	}

	public float Scale
	{
		get { return _scale; }
		set
		{
			_scale = value;
			_manager.UpdateTimeScale();
		}
	}
}
