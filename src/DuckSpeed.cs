/*
 * Eases the duck's actual speed toward a target built from the desired speed, the food level and a
 * multiplier, once per Update call.
 */
using UnityEngine;

public class DuckSpeed {
  private const float AccelFactor = 4.0f;

  private float _speed;
  private float _desiredSpeed;
  private float _foodPercent;
  private float _multiplier = 1.0f;

  public DuckSpeed() {}

  public float CurrentSpeed { get { return _speed; } }
  public float Multiplier { set { _multiplier = value; } }

  public void SetDesiredSpeed(float speed, bool immediately=false) {
    _desiredSpeed = speed;
    if (immediately) {
      _speed = speed * _foodPercent;
    }
  }

  public void Update(float foodPercent) {
    _foodPercent = foodPercent;
    float speed;
    if (_desiredSpeed > GameBalance.LowestDuckSpeed) {
      // Above LowestDuckSpeed, food scales the speed: desired 1000 at food 0.5 gives Lerp(200,
      // 1000, 0.5) = 600.
      speed = Mathf.Lerp(GameBalance.LowestDuckSpeed, _desiredSpeed, _foodPercent);
    } else {
      speed = _desiredSpeed;
    }
    speed *= _multiplier;
    float accel = Mathf.Abs(speed - _speed) * AccelFactor;
    _speed = MathUtils.Move(_speed, speed, _speed, accel * Time.deltaTime);
  }
}
