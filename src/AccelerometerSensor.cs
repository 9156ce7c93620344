/*
 * Turns device tilt into a horizontal steering value in the range -1 to 1 and treats any touch on
 * the screen as an attack.
 */
using UnityEngine;

public class AccelerometerSensor : BasePositionSensor
{
    const float MaxProjection = 0.2f;
    public AccelerometerSensor(float padding, float targetPointSpeed) : base(padding, targetPointSpeed)
    {
    }

    protected override float ComputeDirection()
    {
        Vector2 tilt = Vector2.zero;
        tilt.x = Input.acceleration.x;
        tilt.y = Input.acceleration.y;
        // Readings longer than one unit are scaled down to unit length first, so a strong shake
        // cannot push x past 1.
        if (tilt.sqrMagnitude > 1)
        {
            tilt.Normalize();
        }
        // Only x steers, and full output needs 0.2 of tilt: x 0.1 gives 0.5, while x 0.3 is
        // clamped to 0.2 and gives 1.
        return Mathf.Clamp(tilt.x, -MaxProjection, MaxProjection)/MaxProjection;
    }

    protected override bool IsAttackPressed()
    {
        return Input.touchCount > 0;
    }


    public override string Name
    {
        get {  return "Tilt";}
    }


    public override string Desc
    {
        get
        {
            return "Move - tilt device\nAttack - tap on screen";
        }
    }
}
