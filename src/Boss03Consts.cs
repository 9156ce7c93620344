/// <summary>
/// Nothing reads BottomFlyEdge.
/// </summary>
public class Boss03Consts
{
	public const float BottomFlyEdge = 716.8f;

	public const float BulletsStartAngle = 45f;
}
