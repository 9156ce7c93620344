/*
 * Moves a float toward a target at constant speed. Call Update once per frame; each call advances
 * by speed times Time.deltaTime and stops exactly at the target.
 */
using UnityEngine;

public class LinearValue
{
    public LinearValue () {
    }

    public void SetDestValue ( float value, float moveTime ) {
        _destValue = value;
        float dif = _destValue - _value;
        // Fixed for the whole trip: going from 0 to 10 over 2 seconds gives 5 units per second.
        _speed = Mathf.Abs ( dif / moveTime );
    }

    public float Value {
        get {
            return _value;
        }
    }

    public void Update () {
        _value = MathUtils.Move( _value, _destValue, _value, _speed * Time.deltaTime );
    }

    private float _value;
    private float _destValue;
    private float _speed;
}
