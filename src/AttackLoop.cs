/*
 * Runs a repeating idle-then-attack cycle through a shared time-action queue. Each cycle calls the
 * idle callback, waits IdleTime, blinks the lights up and then calls the attack callback. The
 * cycle then stays there until EndAttack hides the lights and starts the next cycle.
 */
using System;

public class AttackLoop
{
	private readonly MonsterSkills _skills;
	private readonly Action _onStartAttack;
	private readonly Action _onStartIdle;
	private readonly TimeActionsQueue _acitons;
	private readonly float _blinkTime;

	private readonly BlinkLights _lights = new BlinkLights();

	public AttackLoop(MonsterSkills skills, Action onStartAttack, Action onStartIdle, TimeActionsQueue acitons, float blinkTime)
	{
		_skills = skills;
		_onStartAttack = onStartAttack;
		_onStartIdle = onStartIdle;
		_acitons = acitons;
		_blinkTime = blinkTime;
	}

	public void Start()
	{
		StartLoop(_skills.IdleTime);
	}

	public void AddLight(tk2dSprite light)
	{
		_lights.AddLight(light);
	}

	private void StartLoop(float idleTime)
	{
		_onStartIdle();
		_acitons.AddAction(new BaseDeferredAction(idleTime));
		_acitons.AddAction(new BlinkingUpAction(_lights.Lights, _onStartAttack, _blinkTime));
	}

	public void EndAttack()
	{
		_acitons.AddAction(new TimeHideAction(_lights.Lights, () => StartLoop(_skills.IdleTime)));		
	}
}
