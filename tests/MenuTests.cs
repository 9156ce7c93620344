/*
 * Drives the start menu and the popups by feeding command lines ("load", "wait", "click") to
 * TestGame.Run, then reads back the engine state, the screen dump from GameHost.Show and the text
 * each Run returns. The singletons and persisted values that steer the menu (profile money, sensor
 * index, sound flags) outlive a single test, so tests set them before acting and several put them
 * back at the end. Popups and scene changes animate, so every check sits after a wait long enough
 * for the step it checks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The start menu, the scene transition, the settings, the sound panel, the message popup and the popups'
/// stack, played as the host plays them.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartMenuButtonsOpenTheStorePageGiftsHelpAndTheNextScene()
    {
        TestGame.Run("load StartMenuScene", "wait 1");
        // Clearing the achievement data makes the gift button show the no-achievements message
        // checked below.
        IPlatform.AchivSystem.ClearData();
        // A persisted handle: writing its Value chooses which scene the Play button opens.
        var money = GameSession.Instance.Profile.TotalMoney;

        // Run returns the output logged while its commands ran, so the URL opened by the More
        // button can be found in it.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", TestGame.Run("click OnClickMore"));
        TestGame.Run("click OnClickGift", "wait 0.5");
        Assert.Contains("You have not earned any achievements", GameHost.Show());
        // OK closes the achievements message before Help opens, so only one popup is on screen at
        // a time.
        TestGame.Run("click OK", "wait 0.5", "click OnClickHelp", "wait 0.5");
        Assert.Contains("HelpPopup(Clone)/Caption = How to play", GameHost.Show());
        TestGame.Run("click OnClickNext", "click OnClickNext", "click OnClickNext", "wait 0.5");

        // With no money Play goes straight to the game scene; with a million it goes to the
        // upgrades scene first, so money alone picks the branch.
        money.Value = 0;
        TestGame.Run("click OnClickPlay", "wait 3");
        Assert.Equal("GameScene", Engine.LoadedLevelName);
        money.Value = 1000000;
        TestGame.Run("load StartMenuScene", "wait 0.5", "click OnClickPlay", "wait 3");
        Assert.Equal("UpgradesScene", Engine.LoadedLevelName);
        // Reset so later tests start with no money.
        money.Value = 0;
    }

    [Fact]
    public void TransitionPausesClosesTheGatesLoadsThenOpensAndResumes()
    {
        TestGame.Run("load StartMenuScene", "wait 1", "click OnClickAchievements");
        // Taken before the transition, so a frozen clock can be checked against it.
        float time = Time.time;
        var gates = TestGame.All<GatesBehaviour>().Single();
        var upper = gates.GetComponentsInChildren<Transform>().Single(t => t.gameObject.name == "Upper");
        float openY = upper.position.y;

        // After 0.3 s time is paused and the gates are closing, but the old scene is still loaded.
        TestGame.Run("wait 0.3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
        Assert.Contains("playing: gates_close2", GameHost.Show());
        Assert.Contains("on level loaded", TestGame.Run("wait 0.6"));
        Assert.Equal("AchivScene", Engine.LoadedLevelName);
        // The upper gate sits more than 500 units below its open height when the new scene
        // arrives.
        Assert.True(upper.position.y < openY - 500, "the gates are closed when the scene loads");
        // Game time did not move through the whole closed phase, so the load happened while time
        // was scaled to 0.
        Assert.Equal(time, Time.time);

        // By 2.5 s later the gates are open again, within 0.1, the gates object is inactive and
        // time runs again.
        TestGame.Run("wait 2.5");
        Assert.False(gates.gameObject.activeSelf);
        Assert.Equal(openY, upper.position.y, 1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsControlButtonCyclesTheSensorsAndSavesTheChoice()
    {
        var sensors = SensorManager.Instance;
        // Starting from index 0 makes the first name read "Tilt".
        sensors.ActiveIndex = 0;
        TestGame.Run("load StartMenuScene", "wait 0.5", "click OnClickSettings", "wait 0.5");

        var names = new List<string>();
        // Each pass reads the shown control, clicks once and expects the saved index to be i %
        // Count, so the last click wraps round; with six sensors the saved values run 1, 2, 3, 4,
        // 5, 0.
        for (int i = 1; i <= sensors.Count; i++)
        {
            var screen = GameHost.Show();
            names.Add(Regex.Match(screen, "ControlName = (.+)").Groups[1].Value);
            Assert.Matches("ControlInfo = .", screen);
            TestGame.Run("click OnClickControlls");
            Assert.Contains("SensorManager.OptionName=" + i % sensors.Count, GameHost.Show());
        }
        // Six distinct names means each sensor shows its own name.
        Assert.Equal(6, names.Distinct().Count());
        Assert.Equal("Tilt", names[0]);

        // One more click moves from index 0 to 1, so after Close the current sensor is the second
        // name read.
        TestGame.Run("click OnClickControlls", "click Close", "wait 0.5");
        Assert.Empty(TestGame.All<SettingsPopup>());
        Assert.Equal(names[1], sensors.Current.Name);
        sensors.ActiveIndex = 0;
    }

    [Fact]
    public void SoundAndMusicTogglesMuteAndSaveTheirFlags()
    {
        var sound = SoundManager.Instance;
        // Both flags start on so that one click on each button turns it off.
        sound.SoundsEnabled = true;
        sound.MusicEnabled = true;
        TestGame.Run("load StartMenuScene", "wait 0.5", "click OnClickMusic", "click OnClickSound");
        var screen = GameHost.Show();
        Assert.Contains("SoundManager.MusicEnabled=0", screen);
        Assert.Contains("SoundManager.SoundsEnabled=0", screen);
        // Music keeps playing while muted rather than stopping.
        Assert.Contains("playing: main_menu (loop) (muted)", screen);
        Assert.DoesNotContain(TestGame.All<tk2dUIToggleControl>(), t => t.IsOn);
        TestGame.Run("click OnClickSettings", "wait 0.5");
        // With sounds off, opening the settings plays no popup sound.
        Assert.DoesNotContain("popup_open", GameHost.Show());

        // Sound is turned back on, so the Controls click is heard; this also leaves the sound flag
        // on for later tests.
        TestGame.Run("click OnClickSound", "click OnClickControlls");
        Assert.Contains("playing: button_click", GameHost.Show());
        Assert.Contains("SoundManager.SoundsEnabled=1", GameHost.Show());
        sound.MusicEnabled = true;
    }

    [Fact]
    public void MessagePopupLaysButtonsInARowAndRunsTheActionAfterSlidingOut()
    {
        TestGame.Run("load TestMessagePopupScene", "wait 1");
        var popup = TestGame.All<MessagePopup>().Single();
        var screen = GameHost.Show();
        Assert.Contains("MessagePopup(Clone)/Caption = Congrats!", screen);
        Assert.Contains("MessagePopup(Clone)/Message = You got free money!", screen);
        var buttons = popup.GetComponentsInChildren<tk2dUIItem>();
        Assert.Equal(new[] { "Nevel", "Later", "Yes" }, buttons.Select(b => b.GetComponentInChildren<tk2dTextMesh>().text));
        // Three buttons, 220 apart and centred on 0, sharing one y, form a single row.
        Assert.Equal(new[] { -220f, 0f, 220f }, buttons.Select(b => b.transform.localPosition.x));
        Assert.Single(buttons.Select(b => b.transform.localPosition.y).Distinct());

        // The action does not run at the click: 0.1 s later the popup is still sliding out, below
        // y 512.
        Assert.DoesNotContain("Click1", TestGame.Run("click Nevel", "wait 0.1"));
        Assert.True(popup.transform.position.y < 512);
        Assert.Contains("Click1", TestGame.Run("wait 0.2"));
        // Only after the slide ends does the action log its text and the popup is destroyed, so
        // the destroyed object tests false.
        Assert.False(popup);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PopupsStackOverTheirOverlaysPauseTimeAndClearOnLoad()
    {
        TestGame.StartGame();
        TestGame.Run("click OnClickPause", "wait 0.5", "click OnClickSettings", "wait 0.5");
        float time = Time.time;
        var layers = PopupManager.Instance.transform.Cast<Transform>().ToList();
        // Each popup is preceded by its own overlay, in the order the popups were opened.
        Assert.Equal(new[] { "PopupOverlay(Clone)", "PausePopup(Clone)", "PopupOverlay(Clone)", "SettingsPopup(Clone)" },
            layers.Select(t => t.gameObject.name));
        // Checking each neighbouring pair proves the z order holds across the whole stack.
        for (int i = 1; i < layers.Count; i++)
        {
            Assert.True(layers[i].position.z < layers[i - 1].position.z, "each layer is nearer the camera");
        }
        TestGame.Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);

        // Closing the settings removes its popup and overlay, leaving two children; the pause
        // popup still holds time at 0.
        TestGame.Run("click ButtonClose", "wait 0.5");
        Assert.Equal(2, PopupManager.Instance.transform.Cast<Transform>().Count());
        Assert.Equal(0, Time.timeScale);

        // Loading a scene empties the stack, marks the manager inactive and restores time.
        TestGame.Run("load StartMenuScene", "wait 0.1");
        Assert.Empty(PopupManager.Instance.transform.Cast<Transform>());
        Assert.False(PopupManager.Instance.IsActive);
        Assert.Equal(1, Time.timeScale);
    }
}
