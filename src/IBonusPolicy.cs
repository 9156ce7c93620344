/// <summary>
/// Base for bonus effects, holding an Id string and the OnCatch action.
/// </summary>
abstract public class IBonusPolicy
{
	public readonly string Id;
	public abstract void OnCatch(DuckBehaviour duck);
	protected IBonusPolicy(string id)
	{
		Id = id;
	}
}
