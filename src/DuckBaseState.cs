/*
 * Base for duck states. It caches the duck and its Origin at construction, allows attacking and
 * moving by default, and leaves Enter and Exit to subclasses with an empty Move hook.
 */
using UnityEngine;

public abstract class DuckBaseState : IState
{
	private readonly DuckBehaviour _duck;
	private readonly Transform2D _origin;

	protected DuckBaseState(DuckBehaviour duck)
	{
		_duck = duck;
		_origin = _duck.Origin;
	}

	public Transform2D Origin { get { return _origin; } }

	public DuckBehaviour Duck { get { return _duck; } }

	public virtual bool CanAttack
	{
		get { return true; }
	}

	public virtual bool CanMove
	{
		get { return true; }
	}


	public abstract void Enter();
	public abstract void Exit();

	public virtual void Move()
	{
	}
}
