/*
 * Fly-band constants and side-position helpers. RandomOutSidePos picks left or right with equal
 * chance and places the point one padding beyond that screen edge, at a random height in the
 * range.
 */
using UnityEngine;

public static class MonsterUtils
{
	public const float FlyBoundBottom = 358.4f;
	public const float FlyBoundBottomBoss = 614.4f;
    public const float FlyBoundBottomShooter = 512f;
    public const float FlyBoundTop = 974f;
    public const float FlyBoundTopShield = 716.8f;

    public static Vector2 RandomOutSidePos(float padding, MonsterFlyRange range)
	{
		return Random.value > 0.5f ? RandomOutSideLeft(padding, range) : RandomOutSideRight(padding, range);
	}

	public static Vector2 RandomOutSideLeft(float padding, MonsterFlyRange range)
	{
		return new Vector2(-padding, range.GetRandom());
	}

	public static Vector2 RandomOutSideRight(float padding, MonsterFlyRange range)
	{
		return new Vector2(Common.ScreenWidth + padding, range.GetRandom());
	}
	
	public static Vector2 CorrectSideFlyingPos(bool leftSide, float minEdge, float maxEdge, Vector2 pos)
	{
		float x = 0;
		if (!leftSide)
		{
			minEdge = -minEdge;
			maxEdge = -maxEdge;
			x = Common.ScreenWidth;
		}
		
		// Replaces only x. On the left it is minEdge..maxEdge from 0; on the right the offsets are
		// negated from ScreenWidth, so min 50 and max 150 give ScreenWidth − 150 to ScreenWidth −
		// 50.
		pos.x = x + Random.Range(minEdge, maxEdge);
		return pos;
	}
}
