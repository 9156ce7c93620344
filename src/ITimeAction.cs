/// <summary>
/// A step of work driven by elapsed time; queues drop it once it is no longer active.
/// </summary>
public interface ITimeAction
{
	bool IsActive();
	void Update(float deltaTime);
}
