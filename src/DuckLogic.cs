/// <summary>
/// Stage geometry the sensors steer the duck in.
/// </summary>
public static class DuckLogic
{
	/// <summary>
	/// Half of the 768 wide design screen; the stage runs from 0 to twice this.
	/// </summary>
	public static float HalfStageWidth
	{
		get { return Common.ScreenWidth / 2f; }
	}
}
