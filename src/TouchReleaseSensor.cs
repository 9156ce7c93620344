using UnityEngine;

/// <summary>
/// The finger drags the duck; lifting it attacks.
/// </summary>
public class TouchReleaseSensor : BasePositionSensor {
  private float _lastPos;
  private bool _touched;

  public TouchReleaseSensor(float padding, float targetPointSpeed) 
    : base(padding, targetPointSpeed)
  {
    _lastPos = DuckLogic.HalfStageWidth;
  }

  protected override bool IsAttackPressed() {
    // Counts as pressed from the release until the next touch, so the base edge check fires once
    // per release; no attack before the first touch.
    if (Input.touchCount > 0) {
      _touched = true;
      return false;
    }
    return _touched;
  }

  public override float GetPosition() {
    // With no touch, the last position is kept.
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
    if (Mathf.Abs(diff) > 1f) {
      return diff / Mathf.Abs(diff);
    }
    return 0;
  }

  public override string Name {
    get {
      return "Touch and release";
    }
  }

  public override string Desc {
    get {
      return "Move - drag duck by finger\nAttack - release finger";
    }
  }
}
