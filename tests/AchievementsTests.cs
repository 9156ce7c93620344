/*
 * Drives the game through TestGame and GameHost to check achievements end to end: unlocking in a
 * run with the sliding notice, the achievements scene with its rows, scroll area and clear
 * confirmation, and the gift flow that pays out unclaimed gold. Most tests start from EarnTwo,
 * which clears the achievement data, plays to 100 meters after pressing G, and ends the run. Rows
 * are found with RedeemRow by matching the row's name text to the achievement's Name, and Active
 * reads one named child's own active flag. The tests read and change the platform's achievement
 * system, so the gift test clears it again at the end.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementsTests
{
    static IAchievementSystem System { get { return IPlatform.AchivSystem; } }

    static GameObject RedeemRow(string id)
    {
        // Climbs two parents up from each redeem button and compares the first text mesh there
        // with the achievement's Name; First throws when no row matches, so a missing or renamed
        // achievement fails the test here.
        return TestGame.All<AchivRedeemGoldButton>().Select(b => b.gameObject)
            .First(b => b.transform.parent.parent.GetComponentInChildren<tk2dTextMesh>().text == System.GetAchievement(id).Name);
    }

    static bool Active(GameObject row, string child)
    {
        // The true argument includes inactive descendants, since the Locked or Unlocked child
        // being checked may be switched off; activeSelf is the child's own flag, whatever its
        // parents' state.
        return row.GetComponentsInChildren<Transform>(true).First(t => t.gameObject.name == child).gameObject.activeSelf;
    }

    /// <summary>A run of 100 meters with two deaths, from no achievements: fly_1 and die_1 unlock.</summary>
    static void EarnTwo(Action atHundredMeters = null)
    {
        // Runs before StartGame so the run counts from no unlocked achievements.
        System.ClearData();
        TestGame.StartGame();
        var session = GameSession.Instance;
        TestGame.Press("G");
        // Fails the test unless the distance, converted from world units by
        // GameBalance.UnitsToMeters, reaches 100 meters within the Until limit of 60.
        Assert.True(TestGame.Until(() => GameBalance.UnitsToMeters(session.Distance) >= 100, 60));
        TestGame.Run("wait 0.7");
        // The callback runs while the run is still live, so a caller can inspect the notice before
        // the game over.
        atHundredMeters?.Invoke();
        TestGame.EndRun(true);
        TestGame.Run("wait 2.5");
    }

    [Fact]
    public void PlayingUnlocksSavesAndSlidesInTheNotices()
    {
        EarnTwo(() =>
        {
            // Single also asserts that exactly one notice is on screen at this point.
            var notice = TestGame.All<AchievementPopupView>().Single();
            Assert.Equal("fly_1", notice.GetComponentsInChildren<tk2dSprite>().First(s => s.gameObject.name == "Icon").spriteName);
            // Precision 0 checks the slid-in x position to the nearest whole unit.
            Assert.Equal(868 - 330, notice.transform.position.x, 0);
        });
        Assert.True(System.GetAchievement("die_1").Unlocked);
        // Comparing the full sorted list of unlocked ids also proves no other achievement unlocked
        // during the run.
        Assert.Equal(new[] { "die_1", "fly_1" }, Enumerable.Range(0, System.Count).Select(i => System.GetAchievement(i)).Where(a => a.Unlocked).Select(a => a.Id).OrderBy(id => id));
        // The host's dump lists saved values as key=value, so this checks the unlock was
        // persisted.
        Assert.Contains("Achievement.fly_1=1", GameHost.Show());
    }

    [Fact]
    public void SceneShowsOneRowPerAchievementWithLockLookSizesTheScrollAndClears()
    {
        EarnTwo();
        TestGame.Run("load AchivScene", "wait 0.5");

        var rows = TestGame.All<AchivItemBehaviour>();
        Assert.Equal(System.Count, rows.Length);
        var screen = GameHost.Show();
        Assert.Contains("View/Name = Fried Duck", screen);
        Assert.Contains("View/Desc = Die 2 times", screen);
        Assert.Contains("View/Desc = Fly 500 meters in one game", screen);
        Assert.True(Active(RedeemRow("die_1"), "Unlocked"));
        Assert.False(Active(RedeemRow("die_1"), "Locked"));
        Assert.True(Active(RedeemRow("die_2"), "Locked"));
        // The last text mesh under the redeem button holds its gold amount.
        Assert.Equal("300", RedeemRow("die_1").GetComponentsInChildren<tk2dTextMesh>().Last().text);
        Assert.Equal(Color.white, RedeemRow("die_1").transform.parent.parent.GetComponentInChildren<tk2dSprite>().color);
        Assert.NotEqual(Color.white, RedeemRow("die_2").transform.parent.parent.GetComponentInChildren<tk2dSprite>().color);

        var area = TestGame.All<tk2dUIScrollableArea>().Single();
        // Checked only to within one row of Count rows at 120 units each; with 36 achievements
        // that is 4200 to 4440.
        Assert.InRange(area.ContentLength, (System.Count - 1) * 120, (System.Count + 1) * 120);
        Assert.Equal(800, area.VisibleAreaLength, 1);
        Assert.Equal(800, area.GetComponent<BoxCollider>().size.y, 1);
        // A centre at -400 with a height of 800 puts the collider's top edge on the area's origin,
        // so it spans the window downward.
        Assert.Equal(-400, area.GetComponent<BoxCollider>().center.y, 1);

        TestGame.Run("click OnClickClear", "wait 0.5");
        Assert.Contains("It will erase all your earned achievements!", GameHost.Show());
        TestGame.Run("click Yes", "wait 0.5");
        Assert.False(System.GetAchievement("die_1").Unlocked);
        Assert.Equal(0, IPlatform.Instance.NumGifts);
        // Clearing rebuilds the same number of rows, now all locked.
        Assert.Equal(System.Count, TestGame.All<AchivItemBehaviour>().Length);
        Assert.True(Active(RedeemRow("die_1"), "Locked"));

        TestGame.Run("click OnClickBack", "wait 3");
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void GiftsCollectTheUnclaimedGoldAfterTheVideoFromTheMenuOrEveryThirdUpgradesVisit()
    {
        EarnTwo();
        TestGame.Run("load StartMenuScene", "wait 0.2");
        Assert.Contains("Counter/GiftsCount = 2", GameHost.Show());
        var money = GameSession.Instance.Profile.TotalMoney;
        int before = money.Value;

        // Opening the gift popup pays nothing; the gold comes only after the video button, 400 in
        // all for the two unlocks.
        TestGame.Run("click OnClickGift", "wait 0.5");
        Assert.Contains("get ^Cffff00ff400^cffff gold", GameHost.Show());
        Assert.Equal(before, money.Value);
        Assert.Contains("ShowVideoAd", TestGame.Run("click Watch", "wait 0.5"));
        Assert.Equal(before + 400, money.Value);
        Assert.Equal(0, System.UnclaimedGold);
        Assert.False(System.GetAchievement("die_1").Unlocked);
        // The gold is claimed, and the progress toward the next achievements stays.
        Assert.Equal(2, PlayerPrefs.GetInt("Achievement.die_2.Count"));
        TestGame.Run("click OK", "wait 0.5");
        // With no gifts left the badge is hidden.
        Assert.DoesNotContain("GiftsCount", GameHost.Show());
        // The hidden badge shows again when a gift comes in.
        System.GetAchievement("die_1").Unlocked = true;
        TestGame.Run("wait 0.1");
        Assert.Contains("Counter/GiftsCount = 1", GameHost.Show());

        // The gift button counts played visits to the upgrades scene from none; the third offers the gold.
        EarnTwo();
        // Cancel declines the gift, so its gold stays unclaimed for the upgrades-scene offer.
        TestGame.Run("load StartMenuScene", "wait 0.2", "click OnClickGift", "wait 0.5", "click Cancel", "wait 0.5");
        for (int visit = 1; visit <= 3; visit++)
        {
            // Each visit is a game scene followed by the upgrades scene; only the third shows the
            // offer.
            TestGame.Run("load GameScene", "wait 0.2", "load UpgradesScene", "wait 0.6");
            Assert.Equal(visit == 3, GameHost.Show().Contains("gold for your achievements?"));
        }
        TestGame.Run("click Cancel", "wait 0.5");
        // Leaves the achievement system empty for the tests that run after this one.
        System.ClearData();
    }
}
