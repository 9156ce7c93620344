/*
 * Mouse sensor: while the left button is held, the target x follows the cursor in world space,
 * clamped to the stage; releasing the button counts as the attack.
 */
using UnityEngine;

public class MouseReleaseSensor : BasePositionSensor {
  private float _lastPos;

  public MouseReleaseSensor(float padding, float targetPointSpeed) 
    : base(padding, targetPointSpeed)
  {
    _lastPos = DuckLogic.HalfStageWidth;
  }

  protected override bool IsAttackPressed() {
    // The attack input is "button up", so the base press detection fires once, on the release
    // frame.
    return !Input.GetMouseButton(0);
  }

  public override float GetPosition() {
    if (!Input.GetMouseButton(0)) {
      return _lastPos;
    }
    var worldPos = tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(
            Input.mousePosition);
    _lastPos = Mathf.Clamp(worldPos.x, 
        _padding, 
        DuckLogic.HalfStageWidth * 2.0f - _padding);
    return _lastPos;
  }

  protected override float ComputeDirection() {
    var diff = _lastPos - GetCurrentPos();
    var distance = Mathf.Abs(diff);
    // Gives the same ±1 step toward the stored x as the touch sensor.
    if (distance > 1f) {
      return diff / Mathf.Abs(diff);
    }
    return 0;
  }

  public override string Name {
    get {
      return "Mouse drag and release";
    }
  }

  public override string Desc {
    get {
      return "Move - drag duck by mouse\nAttack - release left mouse button";
    }
  }
}
