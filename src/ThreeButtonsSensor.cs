using UnityEngine;

/// <summary>
/// The screen is split in three zones across: a touch on the left third moves left, on the right
/// third moves right, and a touch on the middle third attacks.
/// </summary>
public class ThreeButtonsSensor : BasePositionSensor {
  public ThreeButtonsSensor(float padding, float targetPointSpeed)
    : base(padding, targetPointSpeed)
  {
  }

  private static float TouchX(int index) {
    return tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.GetTouch(index).position).x;
  }

  protected virtual int ZoneOf(float x) {
    // -1 left, 0 middle, 1 right.
    float third = DuckLogic.HalfStageWidth * 2.0f / 3.0f;
    if (x < third) {
      return -1;
    }
    if (x >= third * 2.0f) {
      return 1;
    }
    return 0;
  }

  protected override float ComputeDirection() {
    // Both side buttons held cancel each other.
    int direction = 0;
    for (int i = 0; i < Input.touchCount; i++) {
      direction += ZoneOf(TouchX(i));
    }
    return Mathf.Clamp(direction, -1, 1);
  }

  protected override bool IsAttackPressed() {
    for (int i = 0; i < Input.touchCount; i++) {
      if (ZoneOf(TouchX(i)) == 0) {
        return true;
      }
    }
    return false;
  }

  public override string Name {
    get {
      return "Three buttons";
    }
  }

  public override string Desc {
    get {
      return "Move - touch left or right third\nAttack - touch middle third";
    }
  }
}
