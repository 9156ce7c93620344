/*
 * Steers the duck along the horizontal axis: GetPosition moves a stored x by ComputeDirection
 * times speed times frame time, clamped to the stage minus padding. PerformAttack turns the
 * subclass's held-attack signal into a single-frame press.
 */
using UnityEngine;

public abstract class BasePositionSensor : ISensor {
  private readonly float _targetPointSpeed;
  protected readonly float _padding;
  private float _pos = DuckLogic.HalfStageWidth;
  private bool _prevAttack;

  protected BasePositionSensor(float padding, float targetPointSpeed) {
    _padding = padding;
    _targetPointSpeed = targetPointSpeed;
  }

  protected abstract float ComputeDirection();
  public abstract string Name { get; }
  public abstract string Desc { get; }

  public virtual float GetPosition() {
    var direction = ComputeDirection();
    // The clamp range is [padding, 2 × HalfStageWidth − padding], and a direction of +1 moves
    // right by targetPointSpeed units per second.
    _pos = Mathf.Clamp(_pos + direction * _targetPointSpeed * Time.deltaTime, 
        _padding, DuckLogic.HalfStageWidth * 2.0f - _padding);
    return _pos;
  }

  protected float GetCurrentPos() { 
    return _pos; 
  }

  protected abstract bool IsAttackPressed();

  /// <summary>
  /// Returns true only on the frame the input changes from released to pressed, so for inputs
  /// F,T,T,F,T it returns F,T,F,F,T; while paused it returns false and leaves _prevAttack as it
  /// was.
  /// </summary>
  public bool PerformAttack() {
    if (TimeManager.Instance.IsPaused()) {
      return false;
    }
    if (IsAttackPressed()) {
      if (_prevAttack) {
        return false;
      }
      _prevAttack = true;
    } else {
      _prevAttack = false;
    }
    return _prevAttack;
  }

  public virtual void Activate(bool active) {
    if (active) {
      _pos = DuckLogic.HalfStageWidth;
    }
  }

  public virtual void OnGameStarted() {
    _pos = DuckLogic.HalfStageWidth;
  }

  public virtual void OnGameStopped() {
  }
}
