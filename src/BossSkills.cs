/// <summary>
/// Boss stats derived from the monster level given to the base MonsterSkills constructor. Each stat
/// passes a pair of bounds to the base LerpValue, or two arrays to ComputeArrayValue: life 6 and
/// 100 (truncated to int), start speed 200 and 300, fly speed 60 and 100, and idle time from the
/// two two-element arrays. The blink pair passes 1.5 first and 0.7 second, so its first bound is
/// the larger, unlike the other pairs.
/// </summary>
public class BossSkills : MonsterSkills
{
    private const int MinBossLife = 6;
    private const int MaxBossLife = 100;
    private const float MinBlinkTime = 1.5f;
    private const float MaxBlinkTime = 0.7f;
    private const float MinStartSpeed = 200f;
    private const float MaxStartSpeed = 300f;
    private const float MinFlySpeed = 60f;
    private const float MaxFlySpeed = 100f;

    public BossSkills(int monsterLevel)
        : base(monsterLevel)
    {
    }

    private static readonly float[] LowLevelIdleTime = new[] { 1f, 1.5f };
    private static readonly float[] HiLevelIdleTime = new[] { 0.3f, 0.7f };

    public override int Life
    {
        get
        {
            return (int)LerpValue(MinBossLife, MaxBossLife);
        }
    }

    public override float IdleTime
    {
        get
        {
            return ComputeArrayValue(LowLevelIdleTime, HiLevelIdleTime);
        }
    }

    public override float BlinkTime
    {
        get { return LerpValue(MinBlinkTime, MaxBlinkTime); }
    }

    public override float StartFlySpeed
    {
        get { return LerpValue(MinStartSpeed, MaxStartSpeed); }
    }

    public override float FlySpeed
    {
        get { return LerpValue(MinFlySpeed, MaxFlySpeed); }
    }
}
