/*
 * Holds three parameterless events; each Trigger method invokes its event only when a handler is
 * subscribed, because invoking a null delegate would throw.
 */
using System;

public class GameEvents {
  public event Action LifeUpdated;
  public event Action HellCircleChanged;
  public event Action PlayerDiedHandlers;

  public GameEvents() {}

  public void TriggerLifeUpdated() {
    if (LifeUpdated != null) {
      LifeUpdated();
    }
  }

  public void TriggerHellCircleChanged() {
    if (HellCircleChanged != null) {
      HellCircleChanged();
    }
  }

  public void TriggerPlayerDied() {
    if (PlayerDiedHandlers != null) {
      PlayerDiedHandlers();
    }
  }
}
