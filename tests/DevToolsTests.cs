/*
 * Exercises developer keys, the dev popup reached from the pause screen, the window-size cycler
 * and two test scenes in the host that TestGame drives. Key presses go through TestGame.Press,
 * which returns the log lines they produced, and spawned monsters are identified by their distinct
 * object names through Monsters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DevToolsTests
{
    static string[] Monsters()
    {
        // Distinct and sorted so the check does not depend on how many monsters of a kind are
        // alive.
        return TestGame.All<MonsterBehaviour>().Select(m => m.gameObject.name).Distinct().OrderBy(n => n).ToArray();
    }

    static void ClickDevButton(string button, string label)
    {
        // Single fails unless exactly one button has both that object name and that label; the
        // click is simulated directly on it.
        TestGame.All<tk2dUIItem>().Single(b => b.gameObject.name == button && b.GetComponentInChildren<tk2dTextMesh>().text == label).SimulateClick();
    }

    [Fact]
    public void BossAndTestBedKeysRestartTheGameWithThatSpawner()
    {
        TestGame.StartGame();
        TestGame.Press("T");
        TestGame.Run("wait 6");
        Assert.IsType<DevSingleMonsterSpawner>(GameSession.Instance.MonsterSpawner);
        Assert.Equal(new[] { "Boss05(Clone)" }, Monsters());

        // The bonuses test bed sends Fugu03s and ice bubbles.
        TestGame.Press("B");
        TestGame.Run("wait 7");
        Assert.IsType<BonusesTestBedSpawner>(GameSession.Instance.MonsterSpawner);
        Assert.Equal(new[] { "Fugu03(Clone)" }, Monsters());
        var icons = TestGame.All<BubbleBonusBehaviour>().Select(b => b.GetComponentsInChildren<tk2dSprite>().Select(s => s.spriteName));
        Assert.True(icons.Count() >= 2);
        // Every bubble bonus must show bonus_ice among its sprite names, and there must be at
        // least two.
        Assert.All(icons, names => Assert.Contains("bonus_ice", names));
    }

    [Fact]
    public void DebuggerKeysChangeMoneyLifeFoodAttackAchievementsSpeedAndTime()
    {
        TestGame.StartGame();
        var session = GameSession.Instance;
        var money = session.Profile.TotalMoney.Value;
        var lives = session.LifesLeft;

        Assert.Contains("money added", TestGame.Press("M"));
        Assert.Equal(money + 1000000, session.Profile.TotalMoney.Value);
        // Puts the money back after checking that M adds 1000000.
        session.Profile.TotalMoney.Value = money;
        TestGame.Press("Backspace");
        Assert.Equal(lives - 1, session.LifesLeft);
        TestGame.Press("G");
        TestGame.Press("Backspace");
        // After G a second Backspace costs no life, so the count stays one below the start.
        Assert.Equal(lives - 1, session.LifesLeft);
        TestGame.Press("F");
        Assert.Equal(0, session.GetFoodPercent());
        TestGame.Press("D");
        Assert.True(session.GetFoodPercent() > 0);
        TestGame.Press("X");
        Assert.Equal(1000, session.DuckBaseAttack);
        // The A key logs the achievement it unlocks after the prefix "debug unlock: ";
        // Substring(14) drops those 14 characters to leave the id.
        var unlocked = TestGame.Press("A").Split('\n').Single(l => l.StartsWith("debug unlock: ")).Trim().Substring(14);
        Assert.True(IPlatform.AchivSystem.GetAchievement(unlocked).Unlocked);

        TestGame.Press("PageUp");
        TestGame.Run("wait 2");
        var fast = session.DuckSpeed;
        TestGame.Press("PageDown");
        TestGame.Run("wait 2");
        // PageDown must leave the duck slower than after PageUp.
        Assert.True(session.DuckSpeed < fast);

        TestGame.Press("S");
        Assert.Equal(0.3f, Time.timeScale);
        TestGame.Press("S");
        // S toggles the time scale between 0.3 and 1.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DevPopupFromPauseHasAButtonPerCircleAndBossThatRestartsTheGame()
    {
        TestGame.StartGame();
        TestGame.Run("click OnClickPause", "wait 0.2", "click OnClickDev", "wait 0.2");
        // Ordered as strings, which matches numeric order only because every label is a single
        // digit.
        var labels = TestGame.All<tk2dUIItem>().Where(b => b.gameObject.name.EndsWith("Button(Clone)"))
            .Select(b => b.gameObject.name + " " + b.GetComponentInChildren<tk2dTextMesh>().text).OrderBy(l => l);
        var expected = Enumerable.Range(1, 9).Select(i => "BossButton(Clone) " + i)
            .Concat(Enumerable.Range(1, 9).Select(i => "LevelButton(Clone) " + i));
        Assert.Equal(expected, labels);

        ClickDevButton("LevelButton(Clone)", "6");
        TestGame.Run("wait 3");
        Assert.Empty(TestGame.All<DevPopup>());
        // A level button closes the popup and restarts with that circle's spawner.
        Assert.IsType<CircleSpawner6>(GameSession.Instance.MonsterSpawner);

        TestGame.Run("click OnClickPause", "wait 0.2", "click OnClickDev", "wait 0.2");
        ClickDevButton("BossButton(Clone)", "3");
        TestGame.Run("wait 6");
        // The restart from the pause screen leaves the game running at normal speed.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "Boss03(Clone)" }, Monsters());
    }

    [Fact]
    public void CtrlOneCyclesTheWindowThroughTheIOSScreenSizes()
    {
        // LeftControl stays held so each Alpha1 press cycles the window size.
        TestGame.Run("load StartMenuScene", "wait 0.1", "key LeftControl down");
        Assert.Contains("change resolution: 3.5 iOS Device: 640 x 960", TestGame.Press("Alpha1"));
        Assert.Equal(640, Screen.width);
        Assert.Equal(960, Screen.height);
        var output = string.Concat(Enumerable.Range(0, 4).Select(i => TestGame.Press("Alpha1")));
        TestGame.Run("key LeftControl up");
        // Four more presses return to 768 x 1024, passing the iPad size exactly once.
        Assert.Equal(768, Screen.width);
        Assert.Equal(1024, Screen.height);
        Assert.Single(output.Split('\n'), l => l.StartsWith("change resolution: iPad Device"));
    }

    [Fact]
    public void TestScenesShuffleAndSplashBlood()
    {
        // With seed 1 the scene prints items that must be 0 to 9 in some order, but not already
        // sorted.
        var items = TestGame.Run("seed 1", "load TestRandomListScene").Split('\n').Where(l => l.StartsWith("item: ")).Select(l => int.Parse(l.Substring(6))).ToArray();
        Assert.Equal(Enumerable.Range(0, 10), items.OrderBy(i => i));
        Assert.NotEqual(Enumerable.Range(0, 10), items);

        TestGame.Run("load BloodTestScene", "wait 1.1");
        var splash = TestGame.All<BloodAlphaTestBehaviour>().Single();
        Assert.Equal("BloodSplashAlphaTest(Clone)", splash.gameObject.name);
        TestGame.Run("wait 0.7");
        // Unity's overloaded equality reports a destroyed object as null, so this checks the
        // splash was removed within 0.7 more seconds.
        Assert.True(splash == null);
    }
}
