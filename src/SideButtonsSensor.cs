using UnityEngine;

/// <summary>
/// A touch on the left or right half of the screen steers that way; a touch in the middle strip or
/// a second finger attacks.
/// </summary>
public class SideButtonsSensor : BasePositionSensor {
  private const float MiddleHalfWidth = 64f;

  public SideButtonsSensor(float padding, float targetPointSpeed) 
    : base(padding, targetPointSpeed)
  {
  }

  private static float TouchOffset(int index) {
    // Offset from the screen centre: negative on the left half.
    var worldPos = tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.GetTouch(index).position);
    return worldPos.x - DuckLogic.HalfStageWidth;
  }

  protected override float ComputeDirection() {
    // Steers only with one finger, since two fingers attack.
    if (Input.touchCount != 1) {
      return 0;
    }
    float offset = TouchOffset(0);
    if (Mathf.Abs(offset) <= MiddleHalfWidth) {
      return 0;
    }
    return offset / Mathf.Abs(offset);
  }

  protected override bool IsAttackPressed() {
    if (Input.touchCount >= 2) {
      return true;
    }
    return Input.touchCount == 1 && Mathf.Abs(TouchOffset(0)) <= MiddleHalfWidth;
  }

  public override string Name {
    get {
      return "Side buttons";
    }
  }

  public override string Desc {
    get {
      return "Move - touch left or right side\nAttack - touch middle or two fingers";
    }
  }
}
