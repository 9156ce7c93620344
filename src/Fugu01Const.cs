/// <summary>
/// Sprite names for the idle and inflated puffer.
/// </summary>
public class Fugu01Const
{
	public const string SpriteIdle = "fugu_01";
	public const string SpriteAttack = "fugu_02";
}
