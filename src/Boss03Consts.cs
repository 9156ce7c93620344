/// <summary>
/// BottomFlyEdge is not used in this file.
/// </summary>
public class Boss03Consts
{
	public const float BottomFlyEdge = 716.8f;

	public const float BulletsStartAngle = 45f;
}
