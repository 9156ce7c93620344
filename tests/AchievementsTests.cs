using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementsTests
{
    static IAchievementSystem System { get { return IPlatform.AchivSystem; } }

    static string Icon(AchievementPopupView notice)
    {
        return notice.GetComponentsInChildren<tk2dSprite>().First(s => s.gameObject.name == "Icon").spriteName;
    }

    static GameObject RedeemRow(string id)
    {
        return Object.FindObjectsOfType<AchivRedeemGoldButton>().Select(b => b.gameObject)
            .First(b => b.transform.parent.parent.GetComponentInChildren<tk2dTextMesh>().text == System.GetAchievement(id).Name);
    }

    static bool Active(GameObject row, string child)
    {
        return row.GetComponentsInChildren<Transform>(true).First(t => t.gameObject.name == child).gameObject.activeSelf;
    }

    [Fact]
    public void ActionsUnlockSaveAndSlideInNoticesNegativeActionResets()
    {
        TestGame.Run("load GameScene", "wait 0.2");
        System.ClearData();

        System.LogAction("next_circle");
        System.LogAction("next_circle");
        System.LogAction("damage");
        System.LogAction("next_circle");
        System.LogAction("next_circle");
        Assert.True(System.GetAchievement("fly_hell_1").Unlocked);
        Assert.False(System.GetAchievement("fly_hell_X_nodamage").Unlocked);
        System.LogAction("next_circle");
        Assert.True(System.GetAchievement("fly_hell_X_nodamage").Unlocked);

        TestGame.Run("wait 0.7");
        var notice = Object.FindObjectsOfType<AchievementPopupView>().Single();
        Assert.Equal("fly_hell_1", Icon(notice));
        Assert.Equal(868 - 330, notice.transform.position.x, 0);
        TestGame.Run("wait 2.6");
        Assert.Equal("fly_hell_2", Icon(Object.FindObjectsOfType<AchievementPopupView>().Single()));

        PlayerPrefs.UseFile(TestGame.PrefsFile);
        Assert.True(System.GetAchievement("fly_hell_1").Unlocked);
        Assert.Equal(3, IPlatform.Instance.NumGifts);
        TestGame.Run("wait 1.5");
        if (Object.FindObjectOfType<HelpPopup>() != null)
        {
            TestGame.Run("click OnClickNext", "click OnClickNext", "click OnClickNext");
        }
        System.ClearData();
    }

    [Fact]
    public void SceneShowsOneRowPerAchievementWithLockLookSizesScrollAndGoesBack()
    {
        TestGame.Run("load StartMenuScene", "wait 0.2");
        System.ClearData();
        System.LogAction("die");
        System.LogAction("die");
        TestGame.Run("load AchivScene", "wait 0.5");

        var rows = Object.FindObjectsOfType<AchivItemBehaviour>();
        Assert.Equal(System.Count, rows.Length);
        var screen = GameHost.Show();
        Assert.Contains("View/Name = Fried Duck", screen);
        Assert.Contains("View/Desc = Die 2 times", screen);
        Assert.Contains("View/Desc = Fly 500 meters in one game", screen);
        Assert.True(Active(RedeemRow("die_1"), "Unlocked"));
        Assert.False(Active(RedeemRow("die_1"), "Locked"));
        Assert.True(Active(RedeemRow("die_2"), "Locked"));
        Assert.Equal("300", RedeemRow("die_1").GetComponentsInChildren<tk2dTextMesh>().Last().text);
        Assert.Equal(Color.white, RedeemRow("die_1").transform.parent.parent.GetComponentInChildren<tk2dSprite>().color);
        Assert.NotEqual(Color.white, RedeemRow("die_2").transform.parent.parent.GetComponentInChildren<tk2dSprite>().color);

        var area = Object.FindObjectOfType<tk2dUIScrollableArea>();
        Assert.InRange(area.ContentLength, (System.Count - 1) * 120, (System.Count + 1) * 120);
        Assert.Equal(800, area.VisibleAreaLength, 1);
        Assert.Equal(800, area.GetComponent<BoxCollider>().size.y, 1);

        TestGame.Run("click OnClickBack", "wait 3");
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
        System.ClearData();
    }

    [Fact]
    public void GiftCollectsUnclaimedGoldAfterTheVideoAndClearsTheClaimed()
    {
        TestGame.Run("load StartMenuScene", "wait 0.2");
        System.ClearData();
        System.LogAction("die");
        System.LogAction("die");
        System.LogAction("next_circle");
        System.LogAction("next_circle");
        TestGame.Run("wait 0.2");
        Assert.Contains("Counter/GiftsCount = 2", GameHost.Show());
        var money = GameSession.Instance.Profile.TotalMoney;
        int before = money.Value;

        TestGame.Mark();
        TestGame.Run("click OnClickGift", "wait 0.5");
        Assert.Contains("get ^Cffff00ff500^cffff gold", GameHost.Show());
        Assert.Equal(before, money.Value);
        TestGame.Run("click Watch", "wait 0.5");
        Assert.Contains("ShowVideoAd", TestGame.LogSinceMark);
        Assert.Equal(before + 300 + 200, money.Value);
        Assert.Equal(0, System.UnclaimedGold);
        Assert.False(System.GetAchievement("die_1").Unlocked);
        TestGame.Run("click OK", "wait 0.5");
        Assert.DoesNotContain("GiftsCount", GameHost.Show());

        TestGame.Run("click OnClickGift", "wait 0.5");
        Assert.Contains("You have not earned any achievements", GameHost.Show());
        TestGame.Run("click OK", "wait 0.5");
        Assert.Equal(before + 500, money.Value);
        money.Value = before;
    }

    [Fact]
    public void DebugClearResetsAllAchievementData()
    {
        TestGame.Run("load AchivScene", "wait 0.2");
        System.ClearData();
        System.LogAction("die");
        System.LogAction("die");
        System.LogAction("die");
        Assert.True(System.GetAchievement("die_1").Unlocked);

        TestGame.Run("click OnClickClear", "wait 0.5");
        Assert.Contains("It will erase all your earned achievements!", GameHost.Show());
        TestGame.Run("click Yes", "wait 0.5");

        Assert.False(System.GetAchievement("die_1").Unlocked);
        Assert.Equal(0, System.UnclaimedGold);
        Assert.Equal(0, IPlatform.Instance.NumGifts);
        Assert.Equal(System.Count, Object.FindObjectsOfType<AchivItemBehaviour>().Length);
        Assert.True(Active(RedeemRow("die_1"), "Locked"));
        System.LogAction("die");
        System.LogAction("die");
        Assert.False(System.GetAchievement("die_3").Unlocked);
        System.ClearData();
    }
}
