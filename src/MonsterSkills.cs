/*
 * Derives monster stats from a level: _lerp = level / 8, so level 0 takes the low-end values and
 * level 8 the high-end ones. Mathf.Lerp clamps its factor, so higher levels saturate, except Life,
 * which is level + 1.
 */
using UnityEngine;

public class MonsterSkills {
  private static readonly float[] LowLevelIdleTime = new float[]{1, 2};
  private static readonly float[] HiLevelIdleTime = new float[]{0.5f, 1};

  private static readonly float[] LowLevelAttackTime = new float[]{2, 4};
  private static readonly float[] HiLevelAttackTime = new float[]{4, 6};

  private const float MinFlySpeed = 60.0f;
  private const float MaxFlySpeed = 150.0f;

  private const float MinStartSpeed = 300.0f;
  private const float MaxStartSpeed = 500.0f;

  private const float StartSpeedFault = 0.5f;

  private const float MinBlinkTime = 2;
  private const float MaxBlinkTime = 1;

  private readonly float _lerp;
  private readonly int _monsterLevel;

  public MonsterSkills(int monsterLevel) {
    _monsterLevel = monsterLevel;
    _lerp = (float)monsterLevel / (GameBalance.NumCircles - 1);
  }

  public virtual float IdleTime {
    get {
      return ComputeArrayValue(LowLevelIdleTime, HiLevelIdleTime);
    }
  }

  public virtual float AttackTime {
    get {
      return ComputeArrayValue(LowLevelAttackTime, HiLevelAttackTime);
    }
  }

  public virtual float FlySpeed {
    get {
      // Fly speed is 105 at level 4.
      return LerpValue(MinFlySpeed, MaxFlySpeed);
    }
  }

  public virtual float StartFlySpeed {
    get {
      return MathUtils.AddFaultPercent(
              LerpValue(MinStartSpeed, MaxStartSpeed), StartSpeedFault);
    }
  }

  public virtual int Life {
    get {
      return (_monsterLevel + 1);
    }
  }

  public virtual float BlinkTime {
    get {
      // Blink time falls from 2 at level 0 to 1 at level 8.
      return LerpValue(MinBlinkTime, MaxBlinkTime);
    }
  }

  /// <summary>
  /// Each read draws a new random value; at level 4 the idle range is 0.75 to 1.5 seconds and the
  /// attack range is 3 to 5.
  /// </summary>
  protected float ComputeArrayValue(float[] minValues, float[] maxValues) {
    float min = LerpValue(minValues[0], maxValues[0]);
    float max = LerpValue(minValues[1], maxValues[1]);
    return RandomValue(min, max);
  }

  protected float LerpValue(float min, float max) {
    return Mathf.Lerp(min, max, _lerp);
  }

  protected float RandomValue(float min, float max) {
    return Mathf.Lerp(min, max, Random.value);
  }

  public int MonsterLevel { get { return _monsterLevel; } }
}
