/// <summary>
/// Date and time formatting.
/// </summary>
public static class UDate
{
	/// <summary>
	/// Whole seconds as "m:ss", e.g. 75.4 gives "1:15".
	/// </summary>
	public static string TimeFormat(float seconds)
	{
		int total = (int)seconds;
		return (total / 60) + ":" + (total % 60).ToString("00");
	}
}
