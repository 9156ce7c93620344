/*
 * Vector2 helpers: a direction of chosen length between two points, a random vector of given
 * length with a uniformly drawn angle, and a quarter turn counterclockwise.
 */
using System;
using UnityEngine;

public static class UVec2
{
    public static Vector2 Direction ( Vector2 from, Vector2 to, float length = 1 ) {
        Vector2 dir = to - from;
        dir.Normalize ();
        return dir * length;
    }

    public static Vector2 Random ( float length = 1 ) {
        float angle = UnityEngine.Random.value * Mathf.PI * 2;
        return new Vector2 ( length * Mathf.Sin ( angle ), length * Mathf.Cos ( angle ) );
    }

    public static Vector2 Left ( Vector2 v ) {
        // (1, 0) becomes (0, 1).
        return new Vector2 ( -v.y, v.x );
    }
}
