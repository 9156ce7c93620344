/*
 * Touch sensor: the target follows the first finger's x in world space, and putting down a second
 * finger fires one attack through the base class's press detection.
 */
using UnityEngine;

public class DoubleTouchSensor : BasePositionSensor {
  private float _lastPos;

  public DoubleTouchSensor(float padding, float targetPointSpeed) 
    : base(padding, targetPointSpeed)
  {
    _lastPos = DuckLogic.HalfStageWidth;
  }

  protected override bool IsAttackPressed() {
    return Input.touchCount >= 2;
  }

  public override float GetPosition() {
    // With no touch, the last clamped x is kept, which starts at the stage center.
    if (Input.touchCount == 0) {
      return _lastPos;
    }
    var worldPos = 
      tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(
          Input.GetTouch(0).position);
    _lastPos = Mathf.Clamp(worldPos.x, 
        _padding, 
        DuckLogic.HalfStageWidth * 2.0f - _padding);
    return _lastPos;
  }

  protected override float ComputeDirection() {
    var diff = _lastPos - GetCurrentPos();
    var distance = Mathf.Abs(diff);
    // Returns ±1 toward the stored touch x when it is more than one unit away, and 0 otherwise; a
    // diff of −40 gives −1.
    if (distance > 1f) {
      return diff / Mathf.Abs(diff);
    }
    return 0;
  }

  public override string Name {
    get {
      return "Double touch";
    }
  }

  public override string Desc {
    get {
      return "Move - drag duck by finger\nAttack - tap second finger";
    }
  }
}
