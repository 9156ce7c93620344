/// <summary>
/// Fixed values for the duck: animation clip names, values for horizontal motion, the attack rise
/// height, and the flight time used for both the rise and the descent. It also holds the rage
/// attack values and the eat hop height with its up and down times.
/// </summary>
public class DuckConsts
{
    public const string AnimAttackSlash = "duck_attack_slash";
    public const string AnimAttackStart = "duck_attack_start";
    public const string AnimIdle = "duck_idle";
    public const string AnimEatStart = "duck_eat_start";
    public const string AnimEatEnd = "duck_eat_end";

    public const float SideSpeed = 1000;
    public const float SideAccel = 3000;
    public const float Padding = 100;
    public const float AttackHeight = 924f;
    public const float AttackFlyTime = 0.5f;
	
	public const float RageAttackTime = 0.05f;
	public const float RageAttackHeight = 100f;
    public const float TargetPointSpeed = 800;

    public const float EatHeight = 50;
    public const float EatFlyUpTime = 0.2f;
    public const float EatFlyDownTime = 0.4f;

}
