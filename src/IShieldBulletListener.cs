/// <summary>
/// Owner of shield bullets, told when one of them is destroyed so it can free its slot.
/// </summary>
public interface IShieldBulletListener
{
	void OnShieldDestroyed(ShieldBulletBehaviour shield);
}
