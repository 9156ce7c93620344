/*
 * Static tuning values and formulas: nine circles whose speeds rise linearly from 500 to 1500,
 * each flown for 60 seconds. Distances, gold rewards, the maximum food speed and upgrade costs are
 * derived from these. Random helpers pick group sizes, first-attack delays and soul counts.
 */
using UnityEngine;

public class GameBalance {
  public readonly static string[] LevelNames = new string[] {
    "l",
    "ll",
    "lll",
    "lV",
    "V",
    "Vl",
    "Vll",
    "Vlll",
    "lX",
    "X",
  };

  public readonly static Color[] BackColors = new Color[]{
	MathUtils.ByteColor(244, 167, 66),
	MathUtils.ByteColor(26, 236, 249),
	MathUtils.ByteColor(55, 255, 60),
	MathUtils.ByteColor(235, 170, 57),
	MathUtils.ByteColor(234, 71, 121),
	MathUtils.ByteColor(59, 203, 201),
	MathUtils.ByteColor(185, 172, 33),
	MathUtils.ByteColor(255, 67, 248),
	MathUtils.ByteColor(252, 22, 27),
    new Color(1f, 0.7f, 0.2f)
  };

  public const float DuckAttackAngle = 70;

  public const int MaxResurrectionsForAds = 1;

  public const int MaxUpgradeValue = 10;
  public const int MaxUpgradeUnlockedValue = 3;

  public const float BackColorTime = 2.0f;

  public const float MinDelayFirstAttack = 1.0f;
  public const float MaxDelayFirstAttack = 2.0f;

  public const int MinGroupMonsters = 2;
  public const int MaxGroupMonsters = 4;

  public const float LowestDuckSpeed = 200;
  public const float MinDuckSpeed = 500.0f;
  public const float MaxDuckSpeed = 1500.0f;

  public const float MinSpawnInterval = 1.0f;
  public const float MaxSpawnInterval = 0.6f;

  public const int MinDuckAttack = 1;
  public const int MaxDuckAttack = 11;
  public const int MinDuckLife = 2;
  public const int MaxDuckLife = 12;

  public const int MaxSouls = 67;
  public const float RageTime = 15f;

  public const int FreeMoneyForSocialAction = 1000;
  public const int FreeMoneyForAds = 1500;
  public const int GoldSmallPack = 100000;
  public const int GoldBigPack = 300000;

  public const float NumCircles = 9;
  public const float MinCircleTime = 60.0f;

  public const int MinUpgradeCost = 715;

  public const float CriticalFoodPercent = 0.31f;
  public const float PotFoodPortion = 20.0f;
  public const float FoodPerFirstCircleDistance = 0.5f;
  public const float DuckTotalFood = 100f;

  public const float MinFoodSpeed = 3.3333333f;

  public const float BonusTime  = 10;

  public static float ComputeMaxFoodSpeed() {
    // With a total distance of 540000 units at 1500 units per second, minSeconds is 360; divided
    // by 9 circles and doubled it is 80, so the result is 100 / 80 = 1.25 food per second.
    float minSeconds = ComputeTotalDistance() / GameBalance.MaxDuckSpeed;
    minSeconds = minSeconds / NumCircles * 2f;
    return GameBalance.DuckTotalFood / minSeconds;
  }

  private static float ComputeCircleSpeed(int circleIndex) {
    // Circle 0 gives lerp 0 and speed 500, circle 4 gives 0.5 and 1000, and circle 8 gives 1 and
    // 1500; the float divisor keeps the division from truncating.
    float lerp = circleIndex / (NumCircles - 1);
    return Mathf.Lerp(MinDuckSpeed, MaxDuckSpeed, lerp);
  }

  public static float ComputeCircleDistance(int circleIndex) {
    // Distance is speed times 60 seconds, so circle 0 covers 30000 units and circle 8 covers
    // 90000.
    return MinCircleTime * ComputeCircleSpeed(circleIndex);
  }

  public static int MaxUpgradeCost() {
    // With 5400 gold from distance, this is (5400 + MaxEarnedGold) × 5.
    return (MaxPotencialGoldPerDistance() + IPlatform.AchivSystem.MaxEarnedGold) * 5;
  }

  public static int MaxPotencialGoldPerDistance() {
    return MetersToGold(UnitsToMeters(ComputeTotalDistance()));
  }

  public static int GoldPerCircle(int index) {
    return MetersToGold(UnitsToMeters(ComputeCircleDistance(index)));
  }

  public static int GoldTilCircle(int index) {
    int gold = 0;
    // The sum includes the given index: GoldTilCircle(1) = 300 + 375 = 675, since circle 1 flies
    // at 625 for 37500 units.
    for (int i = 0; i <= index; ++i) {
      gold += GoldPerCircle(i);
    }
    return gold;
  }

  public static int ComputeNextUpgradeCost(int unitValue, float costFactor) {
    // Upgrade level 0 gives lerp 0, and level 9 or above gives 1; the value is then eased before
    // interpolating between MinUpgradeCost and MaxUpgradeCost().
    float lerp = Mathf.Clamp01((float)unitValue / (MaxUpgradeValue - 1));
    lerp = EaseFunc.EaseInCirc(lerp, 0, 1, 1);
    float cost = Mathf.Lerp(MinUpgradeCost, MaxUpgradeCost(), lerp) * costFactor;
    // Rounds down to a multiple of five: 1234.7 becomes (int)246.94 = 246, times 5 = 1230.
    return (int)(cost / 5f) * 5;
  }

  public static float ComputeSpawnInterval(int circleIndex) {
    float lerp = circleIndex / (NumCircles - 1);
    // The interval shrinks with depth: 1.0 s at circle 0, 0.8 s at circle 4 and 0.6 s at circle 8.
    return Mathf.Lerp(MinSpawnInterval, MaxSpawnInterval, lerp);
  }

  public static int ComputeSpawnGroup() {
    // Unity's integer Random.Range excludes the upper bound, hence the +1, which gives groups of
    // 2, 3 or 4 monsters.
    return Random.Range(MinGroupMonsters, MaxGroupMonsters + 1);
  }

  public static float ComputeTotalDistance() {
    float distance = 0;
    // Sums circles 0 to 8; their speeds average 1000, so the total is 9 × 60 × 1000 = 540000
    // units.
    for (int i = 0; i < NumCircles; ++i) {
      distance += ComputeCircleDistance(i);
    }
    return distance;
  }

  public static float ComputeDelayFirstAttack() {
    return Mathf.Lerp(MinDelayFirstAttack, MaxDelayFirstAttack, Random.value);
  }

  public static void DebugInfo() {
    Log.Info("================= BALANCE BEGIN ================");
    Log.Info("min food speed: " + GameBalance.MinFoodSpeed);
    Log.Info("max food speed: " + GameBalance.ComputeMaxFoodSpeed());
    Log.Info("total distance: " + GameBalance.ComputeTotalDistance());
    Log.Info("total fly time: " + GameBalance.ComputeTotalDistance() / GameBalance.MaxDuckSpeed);
    Log.Info("======== upgrades cost ======== ");
    for (int i = 0; i < GameBalance.MaxUpgradeValue; ++i) {
      Log.Info("cost: " + GameBalance.ComputeNextUpgradeCost(i, 1f));
    }

    Log.Info("======== upgrades cost ======== ");
    for (int i = 0; i < NumCircles; ++i) {
      Log.Info("============ circle balance ========= :" + i);
      Log.Info("Circle speed ("  + i + "): " + ComputeCircleSpeed(i));
      Log.Info("Circle distance (" + i + "): " + ComputeCircleDistance(i));
      Log.Info("Gold til circle with factor:" + GoldTilCircle(i) * IPlatform.Instance.MetersToGoldFactor());
    }
    Log.Info("max gold per distance factor 1: " + MaxPotencialGoldPerDistance());
    Log.Info("max gold per distance mul by factor: " + (MaxPotencialGoldPerDistance() * IPlatform.Instance.MetersToGoldFactor()));
    Log.Info("max gold per achievements: " + IPlatform.AchivSystem.MaxEarnedGold);
    Log.Info("================= BALANCE END ================");
  }

  public static int MonsterSouls() {
    // The integer Random.Range excludes its upper bound, so monsters give 1 to 3 souls and bosses
    // give 4 to 6.
    return Random.Range(1, 4);
  }

  public static int BossSouls() {
    return Random.Range(4, 7);
  }

  public static int UnitsToMeters(float units) {
    // Divides by DuckTotalFood (100) and rounds to the nearest integer, so 540000 units become
    // 5400.
    return Mathf.RoundToInt(units / DuckTotalFood);
  }

  public static int MetersToGold(float meters)
  {
      // Truncates toward zero, one gold per meter.
      return (int)meters;
  }
}
