/// <summary>
/// Holds the current state: a change exits the old state, then enters the new one.
/// </summary>
public class StateHolder<T> where T : class, IState
{
	private T _state;

	public T State
	{
		get { return _state; }
	}

	/// <summary>
	/// Null leaves no state.
	/// </summary>
	public void SetState(T state)
	{
		if (_state != null)
		{
			_state.Exit();
		}
		_state = state;
		if (_state != null)
		{
			_state.Enter();
		}
	}
}
