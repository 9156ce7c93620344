/*
 * Moves a point along smooth 2D curves. Polynomial fits a cubic that starts and ends at given
 * positions and velocities over a duration, and Spline pairs one cubic for x with one for y.
 * SplineMove chains such segments, each starting at the previous target with its velocity, and
 * reports positions through a callback. SplinePath queues points and drives a SplineMove from
 * Update, calling onCompleted when the queue runs out.
 */
using System;
using UnityEngine;

public class Polynomial 
{
    private readonly float _a,_b,_c,_d;

    /// <summary>
    /// The coefficients make p(0) = pos1, p'(0) = vel1, p(time) = pos2 and p'(time) = vel2. Going
    /// from 0 to 1 with zero velocities over time 1, they give 3t² - 2t³.
    /// </summary>
    public Polynomial ( float pos1, float vel1, float pos2, float vel2, float time ) {
        _d = pos1;
        _c = vel1;

        _a = (float)( 2.0 * ( ( vel2 + vel1 ) * time / 2.0 + pos1 - pos2 ) / Math.Pow ( time, 3 ));
        _b = (float)( ( -vel2 - 2.0 * vel1 - 3.0 * ( pos1 - pos2 ) / time ) / time );
    }

    public float ComputePos ( float time ) {
        return (float)( _a * Math.Pow ( time, 3 ) + _b * Math.Pow ( time, 2 ) + _c * time + _d );
    }

}

public class Spline 
{
    private Polynomial _polyX;
    private Polynomial _polyY;

    public void SetSegment ( Vector2 pos1, Vector2 vel1, Vector2 pos2, Vector2 vel2, float time ) {
        _polyX = new Polynomial ( pos1.x, vel1.x, pos2.x, vel2.x, time );
        _polyY = new Polynomial ( pos1.y, vel1.y, pos2.y, vel2.y, time );
    }

    public Vector2 ComputePos ( float time ) {
        return new Vector2 ( _polyX.ComputePos ( time ), _polyY.ComputePos ( time ) );
    }
}

public class SplineMove 
{
    private readonly Action <Vector2>  _updatePos;

    private float _currentTime;
    private float _maxTime;

    private MovePoint _destPoint;

    private readonly Spline _spline;

    private struct MovePoint {

        public readonly Vector2 Pos;
        public readonly Vector2 Vel;

        public MovePoint ( Vector2 pos, Vector2 vel ) {
            Pos = pos;
            Vel = vel;
        }
    }

    public SplineMove ( Action <Vector2> updatePos, Vector2 startPos, Vector2 startVel ) {
        _spline = new Spline ();

        _updatePos = updatePos;

        _destPoint = new MovePoint ( startPos, startVel );

        _currentTime = _maxTime = 0;
    }
    
//----------------------------------------------//

    public void NextPos ( Vector2 destPos, float speed ) {

        MovePoint pos1 = _destPoint;

        // Carries time already run past the last segment's end into this one: maxTime 2 and
        // currentTime 2.1 start the new segment at 0.1.
        _currentTime -= _maxTime;

        //v = d/t     t*v=d
        //d/v=t
        float dist = ( destPos - pos1.Pos ).magnitude;
        _maxTime = dist / speed;

        //v = dx*speed/d
        //because vel of point is direction - vel of move
        Vector2 dir = destPos - pos1.Pos;
        // Scales the chord to length speed, so the segment ends moving straight along it at that
        // speed.
        dir = dir * speed / dist;

        _destPoint = new MovePoint ( destPos, dir );

        _spline.SetSegment ( pos1.Pos, pos1.Vel, _destPoint.Pos, _destPoint.Vel, _maxTime );

        _updatePos ( _spline.ComputePos ( _currentTime ) );
    }

    public void NextPos ( Vector2 destPos, Vector2 vel ) {

        MovePoint pos1 = _destPoint;

        _currentTime -= _maxTime;

        //v = d/t     t*v=d
        //d/v=t
        float speed = vel.magnitude;

        float dist = ( destPos - pos1.Pos ).magnitude;
        // Duration is the straight-line distance divided by the end speed.
        _maxTime = dist / speed;

        _destPoint = new MovePoint ( destPos, vel );

        _spline.SetSegment ( pos1.Pos, pos1.Vel, _destPoint.Pos, _destPoint.Vel, _maxTime );

        _updatePos ( _spline.ComputePos ( _currentTime ) );
    }

//----------------------------------------------//
    
    public bool UpdatePos ( float time ) {
        // The step that crosses the end still reports a point, lying past the end on the cubic.
        // The next call returns false so the caller can chain a new segment.
        if ( _currentTime <= _maxTime ) {
            _currentTime += time;
            _updatePos ( _spline.ComputePos ( _currentTime ) );

            return true;
        }

        return false;
    }
}

public class SplinePath 
{
    private struct PathPoint {

        public readonly Vector2 Pos;
        public readonly Vector2 Vel;
        
        public PathPoint ( Vector2 pos, Vector2 vel ) {
            Pos = pos;
            Vel = vel;
        }
    }

    private readonly Action <Vector2>  _updatePos;
    private readonly Action            _onCompleted;

    private SplineMove _move;

    private readonly System.Collections.Generic.List <PathPoint> _path = new System.Collections.Generic.List <PathPoint> ();

    public SplinePath ( Action <Vector2>  updatePos, Action onCompleted ) {
        _updatePos = updatePos;
        _onCompleted = onCompleted;
    }

//----------------------------------------------//

    public void AddPoint ( Vector2 pos, Vector2 vel ) {
        _path.Add ( new PathPoint ( pos, vel ) );
    }

//----------------------------------------------//

    public void Update ( float deltaTime ) {
        if ( _move != null )
        {
            if ( !_move.UpdatePos ( deltaTime ) )
            {
                if ( _path.Count > 0 ) {
                    PathPoint nextPoint = NextPoint ();
                    _move.NextPos ( nextPoint.Pos, nextPoint.Vel );
                }
                else {
                    // Cleared before the callback, so points queued inside onCompleted start a new
                    // path on a later Update.
                    _move = null;
                    _onCompleted ();
                }
            }
        }
        else if ( _path.Count > 1 ) {

            // The first queued point gives the start state and the second the first target; a
            // single queued point waits for another.
            PathPoint nextPoint = NextPoint ();
            _move = new SplineMove ( _updatePos, nextPoint.Pos, nextPoint.Vel );

            nextPoint = NextPoint ();
            _move.NextPos ( nextPoint.Pos, nextPoint.Vel );
        }
    }

//----------------------------------------------//

    private PathPoint NextPoint () {
        // Dequeues from the front; every caller checks the count first.
        PathPoint res = _path [ 0 ];
        _path.RemoveAt ( 0 );
        return res;
    }

}
