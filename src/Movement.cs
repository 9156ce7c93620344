/*
 * Follows a target with limited acceleration. Each AccelMovement.Update takes the remaining gap,
 * multiplies it by the damping factor and caps it at max speed to get a target speed. It moves the
 * speed toward that by acceleration times deltaTime, then moves the position by the speed.
 * ValueMovement does each step without overshooting its target.
 */
using System;
using UnityEngine;

[Obsolete("Use unity SmoothDump")]
public class AccelMovement 
{
    private float  _acceleration;
    private float  _maxSpeed;
    private readonly float _dumpingFactor;

    private readonly ValueMovement _pos   = new ValueMovement ( 0 );
    private readonly ValueMovement _speed = new ValueMovement ( 0 );


    public AccelMovement ( float currentPos, float acceleration, float maxSpeed, float dumpingFactor ) {
        _pos.Current = currentPos;
        _acceleration = acceleration;
        _maxSpeed     = maxSpeed;
        _dumpingFactor = dumpingFactor;
    }

    public float DesiredPos {
        get {
            return _pos.Desired;
        }
        set {
            _pos.Desired = value;
        }
    }

    public float CurrentPos {
        get {
            return _pos.Current;
        }
    }

    public void Update ( float deltaTime ) {
        _speed.Desired = Mathf.Clamp ( ( _pos.Desired - _pos.Current ) * _dumpingFactor, -_maxSpeed, _maxSpeed );

        _speed.Update ( deltaTime, _acceleration );
        // Only the speed's magnitude is used, so the position always heads toward DesiredPos, even
        // while the speed still points the other way.
        _pos  .Update ( deltaTime, _speed.Current );
    }
}

public class ValueMovement 
{
    private float _current;
    private float _desired;

    public ValueMovement ( float current ) {
        _desired = _current = current;
    }

    public float Desired {
        get {
            return _desired;
        }
        set {
            _desired = value;
        }
    }
    
    public float Current {
        get {
            return _current;
        }
        set {
            // Setting Current also moves Desired, so the value rests there until a new Desired is
            // set.
            _current =
            _desired = value;
        }
    }

    public void Update ( float deltaTime, float speed ) {
        _current = MathUtils.Move ( _current, _desired, _current, Mathf.Abs ( speed ) * deltaTime ); 
    }
}
