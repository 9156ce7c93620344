using System.Linq;
using UnityEngine;
using Xunit;

public class DevToolsTests
{
    /// <summary>A new game, with the first-time help popup closed if it opens.</summary>
    static void StartGame()
    {
        TestGame.Run("load GameScene", "wait 4");
        for (int i = 0; i < 5 && Object.FindObjectOfType<HelpPopup>() != null; i++)
        {
            TestGame.Run("click OnClickNext", "wait 0.1");
        }
    }

    static void Press(string key)
    {
        TestGame.Run("key " + key + " down", "wait 0.1", "key " + key + " up");
    }

    static string[] Monsters()
    {
        return Object.FindObjectsOfType<MonsterBehaviour>().Select(m => m.gameObject.name).Distinct().OrderBy(n => n).ToArray();
    }

    static void ClickDevButton(string button, string label)
    {
        Object.FindObjectsOfType<tk2dUIItem>()
            .Single(b => b.gameObject.name == button && b.GetComponentInChildren<tk2dTextMesh>().text == label).SimulateClick();
    }

    [Fact]
    public void DebuggerKeysRestartTheGameWithACircleABossOrTheBonusesTestBed()
    {
        StartGame();
        Press("Alpha4");
        TestGame.Run("wait 3");
        Assert.IsType<CircleSpawner4>(GameSession.Instance.MonsterSpawner);

        Press("Alpha0");
        TestGame.Run("wait 3");
        Assert.IsType<CircleSpawner10>(GameSession.Instance.MonsterSpawner);

        Press("T");
        TestGame.Run("wait 6");
        Assert.IsType<DevSingleMonsterSpawner>(GameSession.Instance.MonsterSpawner);
        Assert.Equal(new[] { "Boss05(Clone)" }, Monsters());

        // The bonuses test bed sends Fugu03s and ice bubbles.
        Press("B");
        TestGame.Run("wait 7");
        Assert.IsType<BonusesTestBedSpawner>(GameSession.Instance.MonsterSpawner);
        Assert.Equal(new[] { "Fugu03(Clone)" }, Monsters());
        var icons = Object.FindObjectsOfType<BubbleBonusBehaviour>().Select(b => b.GetComponentsInChildren<tk2dSprite>().Select(s => s.spriteName));
        Assert.True(icons.Count() >= 2);
        Assert.All(icons, names => Assert.Contains("bonus_ice", names));
    }

    [Fact]
    public void DebuggerKeysChangeMoneySoulsLifeFoodAttackSpeedAndTime()
    {
        StartGame();
        var session = GameSession.Instance;
        var money = session.Profile.TotalMoney.Value;
        var lives = session.LifesLeft;
        TestGame.Mark();

        Press("M");
        Assert.Equal(money + 1000000, session.Profile.TotalMoney.Value);
        session.Profile.TotalMoney.Value = money;
        Press("Backspace");
        Assert.Equal(lives - 1, session.LifesLeft);
        Press("G");
        Press("Backspace");
        Assert.Equal(lives - 1, session.LifesLeft);
        Press("F");
        Assert.Equal(0, session.GetFoodPercent());
        Press("D");
        Assert.True(session.GetFoodPercent() > 0);
        Press("X");
        Assert.Equal(1000, session.DuckBaseAttack);
        Press("A");
        Assert.Contains("debug unlock: ", TestGame.LogSinceMark);

        Press("PageUp");
        TestGame.Run("wait 2");
        var fast = session.DuckSpeed;
        Press("PageDown");
        TestGame.Run("wait 2");
        Assert.True(session.DuckSpeed < fast);

        Press("S");
        Assert.Equal(0.3f, Time.timeScale);
        Press("S");
        Assert.Equal(1f, Time.timeScale);

        Press("J");
        Assert.True(session.RageState.InRage);
        Press("K");
        Assert.Null(DuckBehaviour.Instance);
        Assert.Contains("StatAgent: die", TestGame.LogSinceMark);
    }

    [Fact]
    public void DevPopupFromPauseHasAButtonPerCircleAndBossThatRestartsTheGame()
    {
        StartGame();
        TestGame.Run("click OnClickPause", "wait 0.2", "click OnClickDev", "wait 0.2");
        var labels = Object.FindObjectsOfType<tk2dUIItem>().Where(b => b.gameObject.name.EndsWith("Button(Clone)"))
            .Select(b => b.gameObject.name + " " + b.GetComponentInChildren<tk2dTextMesh>().text).OrderBy(l => l);
        var expected = Enumerable.Range(1, 9).Select(i => "BossButton(Clone) " + i)
            .Concat(Enumerable.Range(1, 9).Select(i => "LevelButton(Clone) " + i));
        Assert.Equal(expected, labels);

        ClickDevButton("LevelButton(Clone)", "6");
        TestGame.Run("wait 3");
        Assert.Null(Object.FindObjectOfType<DevPopup>());
        Assert.IsType<CircleSpawner6>(GameSession.Instance.MonsterSpawner);

        TestGame.Run("click OnClickPause", "wait 0.2", "click OnClickDev", "wait 0.2");
        ClickDevButton("BossButton(Clone)", "3");
        TestGame.Run("wait 6");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { "Boss03(Clone)" }, Monsters());
    }

    [Fact]
    public void CtrlOneCyclesTheWindowThroughTheIOSScreenSizes()
    {
        TestGame.Run("load StartMenuScene", "wait 0.1", "key LeftControl down");
        TestGame.Mark();
        Press("Alpha1");
        Assert.Contains("change resolution: 3.5 iOS Device: 640 x 960", TestGame.LogSinceMark);
        Assert.Equal(640, Screen.width);
        Assert.Equal(960, Screen.height);
        for (int i = 0; i < 4; i++)
        {
            Press("Alpha1");
        }
        TestGame.Run("key LeftControl up");
        Assert.Equal(768, Screen.width);
        Assert.Equal(1024, Screen.height);
        Assert.Single(TestGame.LogSinceMark.Split('\n'), l => l.StartsWith("change resolution: iPad Device"));
    }

    [Fact]
    public void TestScenesSetUpShuffleAndBlood()
    {
        TestGame.Mark();
        TestGame.Run("load TestScene", "wait 1");
        Assert.NotNull(Object.FindObjectOfType<PopupManager>());
        Assert.DoesNotContain("ERROR", TestGame.LogSinceMark);

        TestGame.Mark();
        TestGame.Run("load TestRandomListScene");
        var items = TestGame.LogSinceMark.Split('\n').Where(l => l.StartsWith("item: ")).Select(l => int.Parse(l.Substring(6))).ToArray();
        Assert.Equal(Enumerable.Range(0, 10), items.OrderBy(i => i));

        TestGame.Run("load BloodTestScene", "wait 1.1");
        var splash = Object.FindObjectOfType<BloodAlphaTestBehaviour>();
        Assert.Equal("BloodSplashAlphaTest(Clone)", splash.gameObject.name);
        TestGame.Run("wait 0.7");
        Assert.True(splash == null);
    }
}
