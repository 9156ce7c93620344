/// <summary>
/// Base for monster-attached effects, notified on damage and on death with a slash flag and hit
/// angle.
/// </summary>
public abstract class IMonsterCharms : BaseBehaviour
{
	public abstract void OnDamage();
	public abstract void OnKilled(bool slashed, float hitAngle);
}
