/*
 * Timed bonus that eases the bonus_slow time scale down to 0.6 while active and restores it to 1
 * on expiry.
 */
using UnityEngine;

public class BonusSlowPolicy : ITimeBonusPolicy
{
	private const float ScaleValue = 0.6f;
	private const float BonusStartTime = 1;
	private readonly TimeScale _timeScale;
	private readonly float _speed;

	public BonusSlowPolicy() : base("slow")
	{
		_timeScale = TimeManager.Instance.GetScaleItem("bonus_slow");
		// 0.4 per second, so a scale of 1 reaches 0.6 after BonusStartTime; a 0.5 s step takes it
		// from 1 to 0.8, and the clamp stops it at 0.6.
		_speed = (1 - ScaleValue)/BonusStartTime;
	}

	public override void OnCatch(DuckBehaviour duck)
	{
		base.OnCatch(duck);
		EffectUtils.SlowEffect(duck.Origin.Pos);
		SoundManager.PlaySound("slow_eat");
	}

	protected override void OnCompleted()
	{
		_timeScale.Scale = 1;
	}

	public override void UpdateTime(float deltaTime)
	{
		if (_timeScale.Scale > ScaleValue)
		{
			_timeScale.Scale -= _speed*deltaTime;
			if (_timeScale.Scale < ScaleValue)
			{
				_timeScale.Scale = ScaleValue;
			}
		}
		base.UpdateTime(deltaTime);
	}

	public static IBonusPolicy Create()
	{
		return new BonusSlowPolicy();
	}
}
