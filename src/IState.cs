/// <summary>
/// A state of a StateHolder.
/// </summary>
public interface IState
{
	void Enter();
	void Exit();
}
