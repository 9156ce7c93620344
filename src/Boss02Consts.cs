/// <summary>
/// Tuning values for the Boss02 thorn spin and its three-bullet volley.
/// </summary>
public class Boss02Consts
{
	public const int AttackRotations = 20;
	public const float RotationSpeed = 2000f;
	public const float MinRotationSpeed = 10f;

	public const float BulletSidePadding = 20f;
	public const float NumShoots = 3f;
}
