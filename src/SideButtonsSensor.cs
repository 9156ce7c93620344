using UnityEngine;

/// <summary>
/// Three buttons with a narrow middle strip: a touch on the left or right of it steers that way; a
/// touch in the strip or a second finger attacks.
/// </summary>
public class SideButtonsSensor : ThreeButtonsSensor {
  private const float MiddleHalfWidth = 64f;

  public SideButtonsSensor(float padding, float targetPointSpeed)
    : base(padding, targetPointSpeed)
  {
  }

  protected override int ZoneOf(float x) {
    // Offset from the screen centre: negative on the left half.
    float offset = x - DuckLogic.HalfStageWidth;
    if (Mathf.Abs(offset) <= MiddleHalfWidth) {
      return 0;
    }
    return offset < 0 ? -1 : 1;
  }

  protected override float ComputeDirection() {
    // Steers only with one finger, since two fingers attack.
    return Input.touchCount == 1 ? base.ComputeDirection() : 0;
  }

  protected override bool IsAttackPressed() {
    return Input.touchCount >= 2 || base.IsAttackPressed();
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
