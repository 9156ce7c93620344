using UnityEngine;

/// <summary>
/// The finger drags the duck, as with DoubleTouchSensor; lifting it attacks.
/// </summary>
public class TouchReleaseSensor : DoubleTouchSensor {
  private bool _touched;

  public TouchReleaseSensor(float padding, float targetPointSpeed)
    : base(padding, targetPointSpeed)
  {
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
