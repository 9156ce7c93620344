/*
 * Plays runs in the game scene by calling the game's singletons directly (spawning monsters,
 * creating bonus bubbles, dealing damage) along with key presses and command lines sent through
 * TestGame. StartRun resets every upgrade level and starts a seeded run with no popup open; Eat,
 * Spawn, Count and BonusIcons are the shared helpers the tests build on. Achievement progress is
 * read back from PlayerPrefs, and a destroyed Unity object tests false, which is how the checks
 * see that a bubble, monster or duck is gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A run in the game scene: bonuses, rage, death with the game's
/// analytics, and pause.
/// </summary>
public class PlayBonusesRageDeathTests
{
    // A fresh run: upgrades at level 0 (two lives), the duck flying, the first-time help closed.
    static GameSession StartRun(int seed)
    {
        // A new profile is made only to list the upgrades' persisted names; writing 0 under each
        // name sets every level to 0.
        foreach (var upgrade in new PlayerProfile().Upgrades)
        {
            new PersistedInt(upgrade.PersistentName, 0).Value = 0;
        }
        TestGame.StartGame("seed " + seed);
        // The run must start with no popup active, or later clicks and timings would go to the
        // popup.
        Assert.False(PopupManager.Instance.IsActive);
        return GameSession.Instance;
    }

    // A bubble with the bonus right above the duck; runs until the duck has eaten it, then one more frame.
    static void Eat(IBonusPolicy policy)
    {
        // The bubble is placed 60 units above the duck so it is reached quickly.
        BonusManager.Instance.CreateBonus(policy, DuckBehaviour.Instance.Origin.Pos + new Vector2(0, 60));
        var bubble = TestGame.All<BubbleBonusBehaviour>().Last();
        // Until gives up after 2 s and returns false, and the message then names the bonus that
        // was not eaten.
        Assert.True(TestGame.Until(() => !bubble, 2), "bubble not eaten: " + policy.Id);
        // The extra frame lets the eaten bonus take effect before the caller checks.
        Engine.Step(1 / 60f);
    }

    static MonsterBehaviour Spawn(string prefab)
    {
        return UGameObject.Instantiate(prefab).GetComponent<MonsterBehaviour>();
    }

    static int Count(string achievement)
    {
        // Achievement counts are stored under "Achievement.<name>.Count".
        return PlayerPrefs.GetInt("Achievement." + achievement + ".Count");
    }

    static int BonusIcons()
    {
        // Only active icons count, since the bonus views stay in the hierarchy while hidden.
        return TestGame.All<BonusViewBehaviour>().Count(v => v.gameObject.activeInHierarchy);
    }

    [Fact]
    public void BonusesApplyShowOnTheStatusBarAndEnd()
    {
        var session = StartRun(7);
        var duck = DuckBehaviour.Instance;

        // Damage returns true when the hit lands; with two lives the duck survives it.
        Assert.True(duck.Damage(1));
        Eat(BonusHealthPolicy.Create());
        Assert.Equal(session.TotalLifes, session.LifesLeft);
        // At full health it adds none.
        Eat(BonusHealthPolicy.Create());
        Assert.Equal(session.TotalLifes, session.LifesLeft);

        Eat(BonusShieldPolicy.Create());
        // With the shield on, the hit does not land and Damage returns false.
        Assert.False(duck.Damage(1));
        Eat(BonusAttackPolicy.Create());
        Assert.Equal(2 * session.DuckBaseAttack, session.DuckAttack);
        var speed = session.DuckSpeed;
        Eat(BonusSpeedPolicy.Create());
        Eat(BonusSlowPolicy.Create());
        Eat(BonusResurrectionPolicy.Create());
        TestGame.Run("wait 1.5");
        Assert.True(session.DuckSpeed > speed * 2);
        Assert.Equal(0.6f, Time.timeScale, 2);
        // Five icons: shield, attack, speed, slow and resurrection; health shows none.
        Assert.Equal(5, BonusIcons());

        var frog = Spawn("Characters/SimpleFrog01");
        Eat(BonusIcePolicy.Create());
        Assert.False(frog.IsMoving);
        Assert.Equal(6, BonusIcons());

        // After 11 s every timed bonus has ended: the frog moves, time and attack are back, and
        // only resurrection is left because it waits for a death.
        TestGame.Run("wait 11");
        Assert.True(frog.IsMoving);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(session.DuckBaseAttack, session.DuckAttack);
        Assert.Equal(new[] { "resurrection" }, new[] { "shield", "attack", "speed", "slow", "ice", "resurrection" }.Where(session.Bonuses.IsPresent));
        Assert.Equal(1, BonusIcons());

        Eat(BonusPolymorphPolicy.Create());
        Assert.False(frog);
        Assert.NotEmpty(TestGame.All<FlyPolymorphBehaviour>());

        // The bomb kills every monster present before the boss spawned, e.g. 3 earlier kills and 2
        // monsters give 5, and it shakes the camera off zero.
        var kills = session.TotalKills;
        var others = TestGame.All<MonsterBehaviour>().Length;
        var boss = Spawn("Characters/Boss01");
        Eat(BonusBombPolicy.Create());
        Assert.NotEqual(Vector2.zero, GameCamera.Instance.Origin.Pos);
        Assert.Equal(kills + others, session.TotalKills);
        Assert.True(boss);
        // The surviving boss is removed so it cannot hit the duck later in the run.
        Object.Destroy(boss.gameObject);

        // The circle sends flies; a killed one drops a bubble.
        Assert.True(TestGame.Until(() => TestGame.All<FlyBonusBehaviour>().Any(), 20));
        var fly = TestGame.All<FlyBonusBehaviour>().First();
        fly.Damage(100, fly.Origin.Pos, 0);
        TestGame.Run("wait 0.1");
        Assert.NotEmpty(TestGame.All<BubbleBonusBehaviour>());
    }

    [Fact]
    public void CaughtSoulsFillTheRageBarThenTheBlackSoulMakesADemonUntilTheSoulsDrain()
    {
        var session = StartRun(8);
        TestGame.Press("G");
        // Only the kills made as a demon count toward kill_*_asdemon.
        var demonKills = Count("kill_1_asdemon");
        var frog = Spawn("Characters/SimpleFrog01");
        frog.Damage(100, frog.Origin.Pos, 0);
        Assert.Equal(demonKills, Count("kill_1_asdemon"));
        // Four seconds let the souls reach the duck; none are left flying.
        TestGame.Run("wait 4");
        var rageBar = TestGame.All<SlicedIndicatorBehaviour>().Single(i => i.name == "RageIndicator");
        Assert.True(session.RageState.Souls > 0);
        Assert.Empty(TestGame.All<SoulBehaviour>());
        // The bar shows souls divided by 67, e.g. 20 souls give 0.299.
        Assert.Equal(session.RageState.Souls / 67f, rageBar.Percent, 3);

        TestGame.Press("J");
        Assert.True(session.RageState.InRage);
        Assert.NotEmpty(TestGame.All<RageBlackSoulsBehaviour>());
        // The black souls play for under 1.5 s before the duck turns into the demon.
        TestGame.Run("wait 1.5");
        Assert.True(DuckBehaviour.Instance.InRage);
        Assert.Empty(TestGame.All<RageBlackSoulsBehaviour>());
        demonKills = Count("kill_1_asdemon");
        frog = Spawn("Characters/SimpleFrog01");
        frog.Damage(100, frog.Origin.Pos, 0);
        Assert.Equal(demonKills + 1, Count("kill_1_asdemon"));
        // A press and release while in rage launches the rage attack.
        TestGame.Run("touch 384 500", "wait 0.1", "untouch", "wait 0.3");
        Assert.NotEmpty(TestGame.All<RageAttackBehaviour>());

        // After 14 s the souls have drained to 0 and the rage ends.
        TestGame.Run("wait 14");
        Assert.False(session.RageState.InRage);
        Assert.Equal(0, session.RageState.Souls);
        Assert.False(DuckBehaviour.Instance.InRage);
    }

    [Fact]
    public void DeathUsesTheResurrectionBonusThenTheAdOfferOnceThenGameOverAndStatAgentHearsIt()
    {
        // Marks the log so only this test's StatAgent events are read at the end.
        int mark = TestGame.Mark;
        var session = StartRun(9);
        var boss = Spawn("Characters/Boss01");
        // Killing the boss logs kill_boss_0 and adds to the kill streak without damage.
        boss.Damage(1000, boss.Origin.Pos, 0);
        Eat(BonusResurrectionPolicy.Create());
        // A hurt ends the run of kills without damage, and a death loses the souls caught.
        Assert.True(Count("kill_X_nodamage") > 0);
        UGameObject.Instantiate("Items/Soul", DuckBehaviour.Instance.Origin.Pos, 0f);
        TestGame.Run("wait 0.1");
        Assert.True(session.RageState.Souls > 0);
        // The first hit leaves one life and resets the no-damage streak to 0.
        Assert.True(DuckBehaviour.Instance.Damage(1));
        Assert.Equal(0, Count("kill_X_nodamage"));
        // The second hit kills the duck and the souls caught are lost.
        Assert.True(DuckBehaviour.Instance.Damage(1));
        Assert.False(DuckBehaviour.Instance);
        Assert.Equal(0, session.RageState.Souls);
        // Within 3 s the resurrection bonus revives the duck with no popup, and the bonus is used
        // up.
        TestGame.Run("wait 3");
        Assert.True(DuckBehaviour.Instance);
        Assert.False(PopupManager.Instance.IsActive);
        Assert.False(session.Bonuses.IsPresent("resurrection"));

        TestGame.Run("wait 2");
        Assert.DoesNotContain("ERROR", TestGame.Press("K"));
        TestGame.Run("wait 2");
        // The second death, after K, has no bonus left, so the resurrect offer appears.
        Assert.Contains("RESURRECT the duck", GameHost.Show());
        Assert.Contains("stand-in: video watched", TestGame.Run("click Yes", "wait 1", "click OK", "wait 3"));
        Assert.True(DuckBehaviour.Instance);

        TestGame.Run("wait 2");
        // The third death gets no offer: the offer is made only once, and 5 s later the game-over
        // scene is loaded behind a single set of gates.
        TestGame.Press("K");
        TestGame.Run("wait 2");
        Assert.False(PopupManager.Instance.IsActive);
        TestGame.Run("wait 3");
        Assert.Equal("GameOverScene", Engine.LoadedLevelName);
        Assert.Single(TestGame.All<GatesBehaviour>());
        TestGame.Run("wait 3");
        Assert.Equal(1, Time.timeScale);
        // Substring(11) strips the 11 characters of "StatAgent: ".
        var events = TestGame.Since(mark).Split('\n').Where(l => l.StartsWith("StatAgent: ")).Select(l => l.Trim().Substring(11));
        // Only the last six events are compared, so events logged earlier since the mark do not
        // matter; the three deaths appear in order.
        Assert.Equal(new[] { "start_game", "kill_boss_0", "die", "die", "die", "game_over" }, events.Skip(events.Count() - 6));
    }

    static PausePopup OpenPause(params string[] lines)
    {
        // Runs the opener's lines, waits for the popup, then checks that time stays frozen over a
        // further second.
        TestGame.Run(lines);
        TestGame.Run("wait 0.5");
        var popup = TestGame.All<PausePopup>().Single();
        var time = Time.time;
        TestGame.Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(time, Time.time);
        return popup;
    }

    [Fact]
    public void PauseOpensFromKeyButtonAndBackgroundAndItsButtonsWork()
    {
        var session = StartRun(10);
        // Three openers: the P key, the pause button, and sending the app to the background and
        // back.
        var openers = new[] { new[] { "key P down", "wait 0.1", "key P up" }, new[] { "click OnClickPause" }, new[] { "background", "background off" } };
        foreach (var opener in openers)
        {
            OpenPause(opener);
            TestGame.Run("click ButtonResume", "wait 0.5");
            Assert.False(PopupManager.Instance.IsActive);
            Assert.Equal(1, Time.timeScale);
        }

        OpenPause("click OnClickPause");
        // Help replaces the pause popup, and closing help lets time run again.
        TestGame.Run("click OnClickHelp", "wait 0.5");
        Assert.Empty(TestGame.All<PausePopup>());
        Assert.Single(TestGame.All<HelpPopup>());
        TestGame.Run("click OnClickNext", "click OnClickNext", "click OnClickNext", "wait 0.5");
        Assert.Equal(1, Time.timeScale);

        // A slow bonus still running when the run restarts does not slow the next run.
        Eat(BonusSlowPolicy.Create());
        TestGame.Run("wait 1.5");
        OpenPause("click OnClickPause");
        // Restart makes a new session, and time runs at 1 even though the slow bonus was still on.
        TestGame.Run("click OnClickRestart", "wait 3");
        Assert.Equal("GameScene", Engine.LoadedLevelName);
        Assert.NotSame(session, GameSession.Instance);
        Assert.Equal(1, Time.timeScale);
        OpenPause("click OnClickPause");
        TestGame.Run("click OnClickStartMenu", "wait 3");
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }
}
