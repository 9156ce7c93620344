using UnityEngine;

/// <summary>
/// A virtual stick centred where the finger first touches: the finger's x offset from there steers,
/// full speed at StickRadius. A second finger, or a touch released without steering, attacks.
/// </summary>
public class JoystickSensor : BasePositionSensor {
  private const float StickRadius = 100f;
  private const float TapDistance = 10f;

  private bool _touched;
  private bool _moved;
  private float _stickX;

  public JoystickSensor(float padding, float targetPointSpeed)
    : base(padding, targetPointSpeed)
  {
  }

  private static float TouchX() {
    return tk2dCamera.Instance.ScreenCamera.ScreenToWorldPoint(Input.GetTouch(0).position).x;
  }

  protected override bool IsAttackPressed() {
    // Runs every frame before the position, so it also places the stick on a new touch.
    if (Input.touchCount == 0) {
      bool tap = _touched && !_moved;
      _touched = false;
      return tap;
    }
    float x = TouchX();
    if (!_touched) {
      _touched = true;
      _moved = false;
      _stickX = x;
    }
    if (Mathf.Abs(x - _stickX) > TapDistance) {
      _moved = true;
    }
    return Input.touchCount >= 2;
  }

  protected override float ComputeDirection() {
    if (!_touched || Input.touchCount == 0) {
      return 0;
    }
    return Mathf.Clamp((TouchX() - _stickX) / StickRadius, -1f, 1f);
  }

  public override string Name {
    get {
      return "Joystick";
    }
  }

  public override string Desc {
    get {
      return "Move - slide finger from touch point\nAttack - tap or second finger";
    }
  }
}
