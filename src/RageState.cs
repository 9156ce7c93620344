/*
 * Tracks souls toward rage: catches add souls, capped at 67, and reaching the cap starts rage.
 * During rage, Update drains 67 / 15 ≈ 4.47 souls per second, so a full bar empties and rage ends
 * in 15 seconds. OnKilled zeroes the souls and ends rage at once.
 */
using UnityEngine;

public class RageState {
  public event System.Action OnSoulCatched;
  public event System.Action OnRageChanged;

  private float _souls = 0f;
  private bool _inRage = false;

  public RageState() {
  }

  public int Souls { get { return (int)_souls; } }
  public bool InRage { get { return _inRage; } }

  public void CatchSoul(int souls) {
    _souls += souls;
    if (_souls > GameBalance.MaxSouls) {
      _souls = GameBalance.MaxSouls;
    }
    // Raised on every catch, even when the cap left the count unchanged.
    if (OnSoulCatched != null) {
      OnSoulCatched();
    }
    if (!_inRage && _souls >= GameBalance.MaxSouls) {
      _inRage = true;
      if (OnRageChanged != null) {
        OnRageChanged();
      }
    }
  }

  public void OnKilled() {
    _souls = 0;
    if (_inRage) {
      _inRage = false;
      if (OnRageChanged != null) {
        OnRageChanged();
      }
    }
  }

  public void Update() {
    if (_inRage) {
      float rageSpeed = GameBalance.MaxSouls / GameBalance.RageTime;
      _souls -= rageSpeed * Time.deltaTime;
      if (_souls <= 0) {
        _souls = 0;
        _inRage = false;
        if (OnRageChanged != null) {
          OnRageChanged();
        }
      }
    }
  }
}
