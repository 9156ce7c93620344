/// <summary>
/// Bonus with a countdown. OnCatch sets TimeLeft to GameBalance.BonusTime and UpdateTime subtracts
/// each step. The first drop below zero clamps TimeLeft to 0, clears Active and calls OnCompleted
/// once.
/// </summary>
abstract public class ITimeBonusPolicy : IBonusPolicy
{
	private readonly float _totalTime = GameBalance.BonusTime;
	private float _timeLeft;
	private bool _active = true;

	protected ITimeBonusPolicy(string id) : base(id) {}

	public bool Active { get { return _active; } }
	public float TotalTime { get { return _totalTime; } }
	public float TimeLeft { get { return _timeLeft; } }

	public override void OnCatch(DuckBehaviour duck)
	{
		_timeLeft = _totalTime;
	}

	public virtual void UpdateTime(float deltaTime)
	{
		if (_active)
		{
			_timeLeft -= deltaTime;
			if (_timeLeft < 0)
			{
				_timeLeft = 0;
				_active = false;
				OnCompleted();
			}
		}
	}

	protected abstract void OnCompleted();
}
