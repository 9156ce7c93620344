/*
 * Steers with the arrow keys, one full step left or right, and attacks while the space key is
 * held.
 */
using UnityEngine;

public class KeyboardSensor : BasePositionSensor
{
    public KeyboardSensor(float padding, float targetPointSpeed) : base(padding, targetPointSpeed)
    {
    }

    protected override float ComputeDirection()
    {
        // Left is checked first, so holding both arrows steers left; with neither key held the
        // result is 0.
        if (Input.GetKey(KeyCode.LeftArrow))
            return -1;

        if (Input.GetKey(KeyCode.RightArrow))
            return 1;

        return 0;
    }

    protected override bool IsAttackPressed()
    {
        return Input.GetKey(KeyCode.Space);
    }


    public override string Name
    {
        get { return "Keyboard"; }
    }

    public override string Desc
    {
        get
        {
            return "Move - arrow keys\nAttack - space key";
        }
    }
}
