/// <summary>
/// Runs a scene change (it calls Application.LoadLevel itself), e.g. behind closing gates.
/// </summary>
public interface ILevelTransition
{
	bool IsActive();
	void StartTransition(string name);
}
