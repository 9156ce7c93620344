/*
 * Pause menu popup that shows the ad banner while open and hides it when destroyed. Each
 * navigation button closes the popup before moving to a scene or another popup.
 */
using UnityEngine;

public class PausePopup : DuckBasePopup {
    [SerializeField]
    private GameObject _buttonDev;

    public static void Open() {
        PopupManager.Instance.OpenPopup("UI/PausePopup");
    }

    protected override void Awake() {
        base.Awake();
        CommonAdsManager.Instance.ShowBanner();
        // The developer button is shown only in debug builds, and OnClickDev checks again, so a
        // click does nothing in release.
        _buttonDev.SetActive(Debug.isDebugBuild);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // The banner is hidden during teardown, pairing with the ShowBanner call in Awake.
        CommonAdsManager.Instance.HideBanner();
    }

    private void OnClickSettings() {
        SettingsPopup.Open();
    }

    private void OnClickRestart() {
        Log.Info(this + " resetting...");
        Close();
        LevelDirector.Instance.RunLevel("GameScene");
    }

    private void OnClickStartMenu() {
        Log.Info(this + " click start menu...");
        Close();
        LevelDirector.Instance.RunLevel("StartMenuScene");
    }

    private void OnClickHelp() {
        Log.Info(this + " click help");
        Close();
        HelpPopup.Open();
    }

    private void OnClickDev() {
        if (Debug.isDebugBuild) {
            Log.Info(this + " click dev");
            Close();
            DevPopup.Open();
        }
    }
}
