using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The start menu, the scene transition, the popups (settings, help, message) and their manager,
/// the sound panel and the music, played as the host plays them.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartMenuPlaysMenuMusicAndRoutesItsButtons()
    {
        SoundManager.Instance.MusicEnabled = true;
        TestGame.Mark();
        TestGame.Run("load StartMenuScene", "wait 1");
        var money = GameSession.Instance.Profile.TotalMoney;
        money.Value = 0;

        Assert.Contains("StubAdsManager->ShowBanner", TestGame.LogSinceMark);
        Assert.Contains("StubAdsManager->ShowInterstitial", TestGame.LogSinceMark);
        TestGame.Run("click OnClickMore");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", TestGame.LogSinceMark);

        TestGame.Run("click OnClickPlay", "wait 3");
        Assert.Equal("GameScene", Engine.LoadedLevelName);

        TestGame.Run("load StartMenuScene", "wait 0.5");
        var screen = GameHost.Show();
        Assert.Contains("playing: main_menu (loop)", screen);
        Assert.DoesNotContain("game0", screen);

        money.Value = 1000000;
        TestGame.Run("click OnClickPlay", "wait 3");
        Assert.Equal("UpgradesScene", Engine.LoadedLevelName);
        TestGame.Run("load StartMenuScene", "click OnClickAchievements", "wait 3");
        Assert.Equal("AchivScene", Engine.LoadedLevelName);
        money.Value = 0;
    }

    [Fact]
    public void TransitionPausesClosesLoadsCallsBackOpensAndResumes()
    {
        TestGame.Run("load StartMenuScene", "wait 1");
        float startTime = Time.time;
        Transform upper = null;
        string sceneAtCallback = null;
        float scaleAtCallback = -1, upperAtCallback = 0;

        LevelDirector.Instance.RunLevel("AchivScene", () =>
        {
            sceneAtCallback = Engine.LoadedLevelName;
            scaleAtCallback = Time.timeScale;
            upperAtCallback = upper.position.y;
        });
        var gates = Object.FindObjectOfType<GatesBehaviour>();
        upper = gates.transform.GetChild(0);
        float openY = upper.position.y;
        TestGame.Run("wait 0.3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
        Assert.Null(sceneAtCallback);

        TestGame.Run("wait 0.6");
        Assert.Equal("AchivScene", sceneAtCallback);
        Assert.Equal(0, scaleAtCallback);
        Assert.True(upperAtCallback < openY - 500, "gates closed when the scene loads");
        Assert.True(gates.gameObject.activeSelf);
        Assert.Equal(startTime, Time.time);

        TestGame.Run("wait 2.5");
        Assert.False(gates.gameObject.activeSelf);
        Assert.Equal(openY, upper.position.y, 1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsControlButtonCyclesSensorsAndSavesTheChoice()
    {
        TestGame.Run("load StartMenuScene", "wait 0.5");
        var sensors = SensorManager.Instance;
        sensors.ActiveIndex = 0;
        TestGame.Run("click OnClickSettings", "wait 0.5");

        var names = new List<string>();
        for (int i = 1; i <= sensors.Count; i++)
        {
            var popup = Object.FindObjectOfType<SettingsPopup>();
            var texts = popup.GetComponentsInChildren<tk2dTextMesh>();
            names.Add(texts.Single(t => t.gameObject.name == "ControlName").text);
            Assert.False(string.IsNullOrEmpty(texts.Single(t => t.gameObject.name == "ControlInfo").text));
            TestGame.Run("click OnClickControlls");
            Assert.Equal(i % sensors.Count, PlayerPrefs.GetInt("SensorManager.OptionName"));
        }
        Assert.Equal(6, names.Distinct().Count());
        Assert.Equal("Tilt", names[0]);
        Assert.Contains("ControlName = Tilt", GameHost.Show());

        TestGame.Run("click OnClickControlls", "click Close", "wait 0.5");
        Assert.Null(Object.FindObjectOfType<SettingsPopup>());
        Assert.Equal(sensors.Current.Name, names[1]);
        sensors.ActiveIndex = 0;
    }

    [Fact]
    public void SoundAndMusicTogglesSaveAndTheHardThemeFollowsTheBoss()
    {
        var sound = SoundManager.Instance;
        sound.SoundsEnabled = true;
        sound.MusicEnabled = true;
        bool helpShown = HelpPopup._shown;
        TestGame.Run("load StartMenuScene", "wait 0.5", "click OnClickMusic", "click OnClickSound");
        var panel = Object.FindObjectOfType<SoundPanelBehaviour>();
        var toggles = panel.GetComponentsInChildren<tk2dUIToggleControl>();
        Assert.Equal("0", Pref("SoundManager.MusicEnabled"));
        Assert.Equal("0", Pref("SoundManager.SoundsEnabled"));
        Assert.False(toggles[0].IsOn || toggles[1].IsOn);
        Assert.Contains("playing: main_menu (loop) (muted)", GameHost.Show());
        TestGame.Run("click OnClickSettings", "wait 0.5");
        Assert.DoesNotContain("popup_open", GameHost.Show());

        TestGame.Run("click OnClickSound", "click OnClickControlls");
        Assert.Contains("playing: button_click", GameHost.Show());
        Assert.True(toggles[0].IsOn);

        HelpPopup._shown = true;
        TestGame.Run("load GameScene", "wait 0.5");
        Assert.Contains("playing: game0 (loop) (muted) volume 0.40", GameHost.Show());
        sound.MusicEnabled = true;
        var spawner = (BaseCircleSpawner)GameSession.Instance.MonsterSpawner;
        spawner.OnBossSpawned();
        TestGame.Run("wait 3.2");
        var screen = GameHost.Show();
        Assert.Contains("playing: game1 (loop) volume 0.80", screen);
        Assert.Contains("playing: game0 (loop) volume 0.00", screen);

        spawner.OnBossKilled();
        TestGame.Run("wait 2.2");
        screen = GameHost.Show();
        Assert.Contains("playing: game1 (loop) volume 0.00", screen);
        Assert.Contains("playing: game0 (loop) volume 0.40", screen);
        HelpPopup._shown = helpShown;
        TestGame.Run("load StartMenuScene", "wait 0.1");
    }

    [Fact]
    public void HelpPagesThroughItsStepsClosesOnTheLastAndOpensFirstTimeOnce()
    {
        bool shown = HelpPopup._shown;
        TestGame.Run("load StartMenuScene", "wait 0.5");
        HelpPopup._shown = false;
        HelpPopup.FirstTimeOpen();
        HelpPopup.FirstTimeOpen();
        TestGame.Run("wait 0.5");
        Assert.Single(Object.FindObjectsOfType<HelpPopup>());

        var steps = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            var screen = GameHost.Show();
            steps.Add(screen.Split('\n').Single(l => l.StartsWith("text: Step")).Substring(6, 5));
            Assert.Contains("ButtonNext/Label = " + (i < 2 ? "Next" : "OK"), screen);
            TestGame.Run("click OnClickNext");
        }
        Assert.Equal(new[] { "Step1", "Step2", "Step3" }, steps);
        TestGame.Run("wait 0.5");
        Assert.Empty(Object.FindObjectsOfType<HelpPopup>());
        Assert.Equal(1, Time.timeScale);

        HelpPopup.FirstTimeOpen();
        Assert.Empty(Object.FindObjectsOfType<HelpPopup>());
        HelpPopup._shown = shown;
    }

    [Fact]
    public void MessagePopupLaysButtonsInARowAndRunsTheActionAfterSlidingOut()
    {
        TestGame.Run("load TestMessagePopupScene", "wait 1");
        var popup = Object.FindObjectOfType<MessagePopup>();
        var screen = GameHost.Show();
        Assert.Contains("MessagePopup(Clone)/Caption = Congrats!", screen);
        Assert.Contains("MessagePopup(Clone)/Message = You got free money!", screen);
        var buttons = popup.GetComponentsInChildren<tk2dUIItem>();
        Assert.Equal(new[] { "Nevel", "Later", "Yes" }, buttons.Select(b => b.GetComponentInChildren<tk2dTextMesh>().text));
        Assert.Equal(new[] { -220f, 0f, 220f }, buttons.Select(b => b.transform.localPosition.x));
        Assert.Single(buttons.Select(b => b.transform.localPosition.y).Distinct());

        TestGame.Mark();
        TestGame.Run("click Nevel", "wait 0.1");
        Assert.DoesNotContain("Click1", TestGame.LogSinceMark);
        Assert.True(popup.transform.position.y < 512);
        TestGame.Run("wait 0.2");
        Assert.Contains("Click1", TestGame.LogSinceMark);
        Assert.False(popup);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PopupsStackOverTheirOverlaysPauseTimeAndClearOnLoad()
    {
        // The overlay covers the menu's buttons, so the second popup is opened as a popup's button would.
        TestGame.Run("load StartMenuScene", "wait 0.5", "click OnClickSettings");
        HelpPopup.Open();
        TestGame.Run("wait 0.5");
        float time = Time.time;
        var layers = PopupManager.Instance.transform.Cast<Transform>().ToList();
        Assert.Equal(new[] { "PopupOverlay(Clone)", "SettingsPopup(Clone)", "PopupOverlay(Clone)", "HelpPopup(Clone)" },
            layers.Select(t => t.gameObject.name));
        for (int i = 1; i < layers.Count; i++)
        {
            Assert.True(layers[i].position.z < layers[i - 1].position.z, "each layer is nearer the camera");
        }
        TestGame.Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);

        TestGame.Run("click OnClickNext", "click OnClickNext", "click OnClickNext", "wait 0.5");
        Assert.Equal(2, PopupManager.Instance.transform.childCount);
        Assert.Equal(0, Time.timeScale);

        TestGame.Run("load StartMenuScene", "wait 0.1");
        Assert.Equal(0, PopupManager.Instance.transform.childCount);
        Assert.False(PopupManager.Instance.IsActive);
        Assert.Equal(1, Time.timeScale);
    }

    static string Pref(string key)
    {
        return PlayerPrefs.Entries.Single(p => p.Key == key).Value.ToString();
    }
}
