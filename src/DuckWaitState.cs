/*
 * Drops the session speed on entry. After one second it forces maximum speed and calls the
 * completion callback. The duck can neither move nor attack meanwhile.
 */
using System;

public class DuckWaitState : DuckBaseState
{
	public const float WaitTime = 1f;
	
	private readonly Action _onCompleted;
	
	public DuckWaitState(DuckBehaviour duck, Action onCompleted) : base(duck)
	{
		_onCompleted = onCompleted;
	}

	public override void Enter()
	{
		GameSession.Instance.DropSpeed();
		// Max speed is restored before _onCompleted runs, so the callback already sees full speed.
		Duck.TimeActions.AddAction(new TimeActionDeferred(WaitTime, () =>
		                                                  {
		                                                  	GameSession.Instance.ForceMaxSpeed();
		                                                  	_onCompleted();
		                                                  }));
	}

	public override void Exit()
	{
	}

	public override bool CanMove
	{
		get
		{
			return false;
		}
	}

	public override bool CanAttack
	{
		get
		{
			return false;
		}
	}
}
