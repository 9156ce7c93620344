/*
 * Vertical band a monster may fly in, between Top and Bottom. GetRange returns one shared instance
 * per RangeType from a lazily built map using MonsterUtils bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterFlyRange
{
	public readonly float Bottom;
	public readonly float Top;
    private static Dictionary<RangeType, MonsterFlyRange> _map;

    public enum RangeType
    {
        Default,
        Boss,
        Shooter,
		Shield
    }

	/// <summary>
	/// Takes its arguments in top, bottom order.
	/// </summary>
	public MonsterFlyRange(float top, float bottom)
	{
		Bottom = bottom;
		Top = top;
	}

    public static MonsterFlyRange GetRange(RangeType type)
    {
        if (_map == null)
        {
            _map = new Dictionary<RangeType, MonsterFlyRange>
            { 
                { RangeType.Default, new MonsterFlyRange(MonsterUtils.FlyBoundTop, MonsterUtils.FlyBoundBottom) },
                { RangeType.Boss, new MonsterFlyRange(MonsterUtils.FlyBoundTop, MonsterUtils.FlyBoundBottomBoss) }, 
                { RangeType.Shooter, new MonsterFlyRange(MonsterUtils.FlyBoundTop, MonsterUtils.FlyBoundBottomShooter) },
                { RangeType.Shield, new MonsterFlyRange(MonsterUtils.FlyBoundTopShield, MonsterUtils.FlyBoundBottom) }
            };
        }

        // All four enum values are mapped, so only an int cast to an unlisted value throws
        // KeyNotFoundException.
        return _map[type];
    }

    public float GetRandom()
    {
        // Random.value 0 gives Top, 1 gives Bottom, and 0.5 the midpoint.
        return Mathf.Lerp(Top, Bottom, Random.value);
    }
}
