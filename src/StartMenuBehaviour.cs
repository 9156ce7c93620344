/*
 * Start menu scene. On start it plays menu music, shows the banner and requests an interstitial
 * ad, and its buttons route to other scenes, popups or platform pages.
 */
using UnityEngine;

public class StartMenuBehaviour : BaseUIBehaviour {
    protected override void Start() {
        base.Start();
        MusicManager.Instance.PlayMenuMusic();
        CommonAdsManager.Instance.ShowBanner();
        InterstitialAdManager.ShowAd(false, false);
    }

    private void OnClickPlay() {
        // Play goes to the upgrades scene first when the profile has any upgrade available,
        // otherwise straight into the game.
        if (GameSession.Instance.Profile.ComputeAvailableUpgradesCount() > 0) {
            LevelDirector.Instance.RunLevel("UpgradesScene");
        } else {
            LevelDirector.Instance.RunLevel("GameScene");
        }
    }

    private void OnClickAchievements() {
        LevelDirector.Instance.RunLevel("AchivScene");
    }

    private void OnClickHelp() {
        Log.Info("click help");
        HelpPopup.Open();
    }

    private void OnClickSettings() {
        Log.Info("click settings");
        SettingsPopup.Open();
    }

    private void OnClickMore() {
        IPlatform.Instance.MoreGames();
    }

    private void OnClickGift() {
        IPlatform.Instance.OpenGifts();
    }
}
