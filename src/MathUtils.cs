/*
 * Stateless float and vector helpers. Angles are in degrees, with 0 along +y and positive values
 * turning counterclockwise, so DirToAngle and AngleToDir are inverses: (1, 0) maps to -90 and
 * back.
 */
using System;
using UnityEngine;

public static class MathUtils
{
    public static bool InRange ( float value, float min, float max ) {
        float lower = Mathf.Min ( min, max );
        float upper = Mathf.Max ( min, max );
        return ( lower <= value ) && ( value <= upper );
    }

    public static Vector3 Min ( Vector3 a, Vector3 b ) {
        return new Vector3( Mathf.Min( a.x, b.x ), Mathf.Min( a.y, b.y ), Mathf.Min( a.z, b.z ) );
    }

    public static Vector3 Max ( Vector3 a, Vector3 b ) {
        return new Vector3( Mathf.Max( a.x, b.x ), Mathf.Max( a.y, b.y ), Mathf.Max( a.z, b.z ) );
    }
    
    public static float RadToDeg ( float rad ) {
        return rad * 180 / Mathf.PI;
    }
    
    public static float DegToRad ( float angle ) {
        return angle * Mathf.PI / 180;
    }

    /// <summary>
    /// Steps curr toward end by step, clamped between start and end: start 0, end 10, curr 8 and
    /// step 5 give 10. Equal start and end return early, before the sign would divide by zero.
    /// </summary>
    public static float Move ( float start, float end, float curr, float step ) {
        float all = end - start;
        if ( all == 0 ) {
            return end;
        }

        float sign = all / Mathf.Abs(all);

        curr += step * sign;

        float min = Mathf.Min ( start, end );
        float max = Mathf.Max ( start, end );

        return Mathf.Clamp ( curr, min, max );
    }

    /// <summary>
    /// Returns false, with res at end, when the points coincide or step exceeds the distance; a
    /// step equal to the distance lands on end yet returns true.
    /// </summary>
    public static bool MoveVector ( Vector2 start, Vector2 end, float step, out Vector2 res ) {
        Vector2 dir = end - start;
        float dist = dir.magnitude;
        if ( 0 == dist ) {
            res = end;
            return false;
        }

        dir.Normalize ();

        if ( step > dist ) {
            res = end;
            return false;
        }

        res = start + dir * step;
        return true;
    }
    
    public static float RandomSign () {
        return UnityEngine.Random.value > 0.5f ? 1 : -1;
    }
    
    public static float RandomRange ( float value ) {
        return UnityEngine.Random.Range ( -value, value );
    }
    
    public static float RandomRangeSign ( float min, float max ) {
        return UnityEngine.Random.Range ( min, max ) * RandomSign ();
    }

    public static float DirToAngle ( Vector2 dir ) {
        return -RadToDeg ( Mathf.Atan2 ( dir.x, dir.y ) );
    }

    public static Vector2 AngleToDir ( float angle ) {
        float rad = DegToRad ( -angle );
        return RadToDir ( rad );
    }

    public static Vector2 RadToDir ( float rad ) {
        return new Vector2 ( Mathf.Sin(rad), Mathf.Cos(rad) );
    }

    /// <summary>
    /// Shifts the normalized target by a whole turn so it lies within 180 of the normalized from,
    /// taking the short way round: from 350 to 10 gives 370.
    /// </summary>
    public static float ClosestAngle ( float from, float to ) {
        from = NormalizeAngle ( from );
        to   = NormalizeAngle ( to   );

        float diff = to - from;

        if ( diff < -180 ) {
            to += 360;
        } else if ( diff > 180 ) {
            to -= 360;
        }

        return to;
    }

    public static float NormalizeAngle ( float angle ) {
        // C# % keeps the dividend's sign, so -30 stays -30 here and becomes 330 after the fix.
        angle = angle % 360;
        if ( angle < 0 ) {
            angle = 360 + angle;
        }
        return angle;
    }
    
    //value - always be less
    //value can be < 0
    public static float DampValue ( float value, float step ) {

        // Shrinks the magnitude by step toward zero without crossing it, and keeps the sign: -5
        // with step 2 gives -3, and 1 with step 2 gives 0.
        float sign = Mathf.Sign ( value );

        value = Mathf.Abs ( value );

        value -= step;

        if ( value < 0 ) {
            value = 0;
        }

        return value * sign;
    }

    public static float AddFaultPercent ( float value, float fault ) {
        // fault is a fraction applied up or down at random: 100 with 0.1 gives either 110 or 90.
        return value + value * fault * RandomSign ();
    }

    public static float LengthOfCircle ( float radius ) {
        return Mathf.PI * radius * 2 ;
    }

    public static float LengthToRad ( float radius, float length ) {
        return length / radius;
    }

    public static Color ByteColor ( byte r, byte g, byte b ) {
        return new Color ( (float)r/255, (float)g/255, (float)b/255 );
    }

}
