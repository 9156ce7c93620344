/// <summary>
/// Factory that yields no policy: Create always returns null.
/// </summary>
public class NullBonusPolicy
{
	public static IBonusPolicy Create()
	{
		return null;
	}
}
