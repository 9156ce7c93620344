/*
 * Drives the game scene. Awake sets up debug tools or removes the debug objects, starts a new
 * session and music, spawns the duck waiting for start, and notifies the platform and sensors.
 * Start listens for the player's death, and Update ticks deferred actions, the pause key, music
 * and session timers. On death, a stored resurrection bonus is used first, then a limited ad
 * offer; otherwise the game-over scene loads after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSceneBehaviour : BaseBehaviour {
  [SerializeField]
  private GameObject _duckProto;

  [SerializeField]
  private GameObject[]
  _debugObjects;

  private GameDebugger _debugger;

  [SerializeField]
  private float _gameOverDelay = 2f;
  private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

  /// <summary>
  /// Counts the ad offers left for this scene; the count drops as soon as the offer appears, so
  /// answering No still uses it up.
  /// </summary>
  private int _adResurrectionsLeft = GameBalance.MaxResurrectionsForAds;

  protected override void Awake() {
    base.Awake();
    if (Debug.isDebugBuild) {
      _debugger = new GameDebugger();
    } else {
      foreach (GameObject go in _debugObjects) {
        Destroy(go);
      }
    }
    Common.SetupEvirounment();
    CommonAdsManager.Instance.HideBanner();
    MonsterDepthStack.DebugInfo();

    GameSession.NewSession();
      
    MusicManager.Instance.PlayGameMusic();
    UGameObject.CloneWithPos(_duckProto).
        GetComponent<DuckBehaviour>().WaitForStart();

    IPlatform.Instance.OnSceneStarted(this);
    SensorManager.Instance.OnGameStarted();
    StatAgent.Instance.LogEvent("start_game");
  }

  protected override void OnDestroy() {
    // Pairs with the OnGameStarted call in Awake.
    SensorManager.Instance.OnGameStopped();
    base.OnDestroy();
  }

  protected override void Start() {
    base.Start();
    // Start runs after Awake, so this subscription comes after the GameSession.NewSession call.
    GameSession.Instance.Events.PlayerDiedHandlers += OnPlayedDied;
    IPlatform.AchivSystem.LogAction("session_start");
  }

  void OnPlayedDied() {
    if (GameSession.Instance.Bonuses.RemoveBonus("resurrection")) {
      ResurrectDuck();
    } else if (_adResurrectionsLeft > 0) {
      _adResurrectionsLeft--;
      string title = "Resurrection";
      string msg = "We can RESURRECT the duck after you watch a video advertisment.\nDo you want to watch an ad?";
      List<ButtonInfo> buttons = new List<ButtonInfo>();
      buttons.Add(new ButtonInfo("Yes", () => {
        // If ShowAd reports failure, the no-ads warning is shown with ShowGameOver as its
        // follow-up.
        if (InterstitialAdManager.ShowAd(true, false)) {
      	  MessagePopup.ShowInfo("Resurrection", "Your duck will be resurrected!", ResurrectDuck);
        } else {
          IPlatform.Instance.ShowWarningNoAds(ShowGameOver);
        }
      }));
      buttons.Add(new ButtonInfo("No", ShowGameOver));
      MessagePopup.Show(title, msg, buttons);
    } else {
      ShowGameOver();
    }
  }

  private void ResurrectDuck() {
    UGameObject.CloneWithPos(_duckProto).GetComponent<DuckBehaviour>().
      StartRessurection();
  }

  private void ShowGameOver() {
    // The scene switch waits _gameOverDelay seconds (2 by default), counted by the queue that
    // Update advances each frame.
    _actionsQueue.AddAction(new TimeActionDeferred(_gameOverDelay, () => {
      LevelDirector.Instance.RunLevel("GameOverScene");
    }));
  }

  protected override void Update() {
    base.Update();
    _actionsQueue.Update(Time.deltaTime);
    if (Input.GetKeyDown(KeyCode.P) && !PopupManager.Instance.IsActive) {
      PausePopup.Open();
    }
    if (!TimeManager.Instance.IsPaused()) {
      MusicManager.Instance.Update();
    }

    GameSession.Instance.UpdatePlayerTimeStates();
    if (_debugger != null) {
      _debugger.Update();
    }
  }

  void OnApplicationPause(bool pauseStatus) {
    Log.Info("OnApplicationPause: " + pauseStatus);
    if (!PopupManager.Instance.IsActive && pauseStatus) {
      PausePopup.Open();
    }
  }
}
