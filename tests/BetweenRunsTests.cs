using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Between runs: game over, upgrades, the shop, the billing rules and the saved profile.
/// </summary>
public class BetweenRunsTests
{
    const string RateKey = "RateGamePopup.Show";

    static string Screen { get { return GameHost.Show(); } }

    /// <summary>A finished run, set up as the game sets it: a new session whose counters the run has filled.</summary>
    static void GameOver(int meters, int kills, float flyTime)
    {
        GameSession.NewSession();
        var session = GameSession.Instance;
        session.Distance = meters * GameBalance.DuckTotalFood;
        session.TotalKills = kills;
        session.FlyTime = flyTime;
        TestGame.Run("load GameOverScene");
    }

    static int ActivePips(string upgradeName)
    {
        var panel = UnityEngine.Object.FindObjectsOfType<UpgradePanelBehaviour>()
            .Single(p => p.GetComponentsInChildren<tk2dTextMesh>().Any(t => t.text == upgradeName));
        return panel.GetComponentsInChildren<tk2dSprite>().Count(s => s.gameObject.name.StartsWith("Pip"));
    }

    [Fact]
    public void GameOverAddsTheDistanceGoldAtOnceCountsUpAndAsksForARatingEveryThirdTime()
    {
        TestGame.Run("load StartMenuScene", "wait 0.5");
        var profile = GameSession.Instance.Profile;
        profile.TotalMoney.Value = 1000;
        // The rating countdown starts again where the prompt has just come.
        PlayerPrefs.DeleteKey(RateKey);
        for (int i = 0; i < 3 && !RateGamePopup.TryToShow(); i++)
        {
        }

        TestGame.Mark();
        GameOver(200, 7, 75.4f);
        TestGame.Run("wait 0.1");
        Assert.Equal(1000 + (int)(200 * IPlatform.Instance.MetersToGoldFactor()), profile.TotalMoney.Value);
        Assert.Contains("text: GameOver/Money = 1000", Screen);
        Assert.Contains("StubAdsManager->ShowBanner", TestGame.LogSinceMark);
        Assert.Contains("StubAdsManager->ShowInterstitial", TestGame.LogSinceMark);
        TestGame.Run("wait 5.9");
        var counting = Screen;
        Assert.Contains("playing: gold_collect (loop)", counting);
        Assert.InRange(int.Parse(Regex.Match(counting, @"GameOver/Money = (\d+)").Groups[1].Value), 1001, 1499);
        TestGame.Run("wait 2.5");
        var shown = Screen;
        Assert.Contains("text: GameOver/Time = 1:15", shown);
        Assert.Contains("text: GameOver/Distance = 200m", shown);
        Assert.Contains("text: GameOver/Kills = 7", shown);
        Assert.Contains("text: GameOver/Money = 1500", shown);
        Assert.DoesNotContain("Rating", shown);
        TestGame.Run("click OnClickMenu", "wait 3");
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);

        GameOver(10, 0, 10);
        TestGame.Run("wait 8");
        Assert.DoesNotContain("Rating", Screen);
        GameOver(10, 0, 10);
        TestGame.Run("wait 8");
        Assert.Contains("MessagePopup(Clone)/Message = Do you like the game? | Please rate it!", Screen);
        TestGame.Run("click Later", "wait 1", "click OnClickPlay", "wait 3");
        Assert.Equal("UpgradesScene", Engine.LoadedLevelName);
        Assert.False(PlayerPrefs.HasKey(RateKey));
    }

    [Fact]
    public void UpgradesShowEachLevelBuyUpToTheMaximumOfferTheShopAndTheAchievementGold()
    {
        TestGame.Run("load UpgradesScene", "wait 0.5");
        var profile = GameSession.Instance.Profile;
        new PersistedInt(profile.UpgradeAttack.PersistentName, 0).Value = GameBalance.MaxUpgradeValue - 1;
        new PersistedInt(profile.UpgradeLife.PersistentName, 0).Value = 0;
        int cost = profile.UpgradeAttack.ComputeNextCost();
        profile.TotalMoney.Value = cost + 10;
        // Counts played sessions from none.
        IPlatform.Instance.OpenGifts();

        TestGame.Run("load UpgradesScene", "wait 1");
        var screen = Screen;
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<UpgradePanelBehaviour>().Length);
        foreach (var meta in profile.Upgrades)
        {
            Assert.Contains("Panel(Clone)/Name = " + meta.Name, screen);
            Assert.Contains("Panel(Clone)/Desc = " + meta.Desc, screen);
        }
        Assert.Contains("text: ButtonBuy/Cost = " + cost, screen);
        Assert.Contains("text: UpgradesScene/Gold = " + (cost + 10), screen);
        Assert.Equal(9, ActivePips("Attack"));

        TestGame.Run("click " + cost, "wait 0.5", "click MAX", "wait 0.5");
        Assert.Equal(10, profile.TotalMoney.Value);
        Assert.True(profile.UpgradeAttack.IsMax());
        Assert.Equal(10, ActivePips("Attack"));
        Assert.Contains("text: UpgradesScene/Gold = 10", Screen);

        TestGame.Run("click 715", "wait 0.5");
        Assert.Contains("MessagePopup(Clone)/Message = Not enough gold!", Screen);
        Assert.Equal(0, profile.UpgradeLife.UnitValue());
        TestGame.Run("click AddGold", "wait 3");
        Assert.Equal("MoneyScene", Engine.LoadedLevelName);

        for (int i = 0; i < 5 && IPlatform.AchivSystem.UnclaimedGold == 0; i++)
        {
            IPlatform.AchivSystem.LogAction("die");
        }
        TestGame.Run("load UpgradesScene", "wait 0.6", "click OnClickPlay", "wait 3");
        Assert.Equal("GameScene", Engine.LoadedLevelName);
        for (int played = 1; played <= 3; played++)
        {
            TestGame.Run("load UpgradesScene", "wait 0.6");
            Assert.Equal(played == 3, Screen.Contains("gold for your achievements?"));
            TestGame.Run("load GameScene", "wait 0.2");
        }
        new PersistedInt(profile.UpgradeAttack.PersistentName, 0).Value = 0;
    }

    [Fact]
    public void ShopPacksAreRefusedByTheStoreWhileTheVideoAndSocialPagesGiveTheirGoldOnce()
    {
        TestGame.Run("load MoneyScene", "wait 1");
        var profile = GameSession.Instance.Profile;
        profile.TotalMoney.Value = 0;
        // Free rewards come back with each game over.
        MoneySceneBehaviour.OnGameStarted();

        foreach (var pack in new[] { "OnClickBuySmall", "OnClickBuyBig" })
        {
            TestGame.Mark();
            TestGame.Run("click " + pack, "wait 1");
            Assert.Contains("GoogleIAB: purchaseProduct", TestGame.LogSinceMark);
            Assert.Contains("Could not buy the item!", Screen);
            Assert.Equal(0, profile.TotalMoney.Value);
            PopupManager.Instance.DestroyAll();
        }

        TestGame.Run("click OnAdsClick", "wait 1.5");
        Assert.Contains("You got free gold! | ^Cffff00ff1500", Screen);
        Assert.Equal(1500, profile.TotalMoney.Value);
        PopupManager.Instance.DestroyAll();

        foreach (var social in new[] { "OnFacebookClick", "OnTwitterClick" })
        {
            int before = profile.TotalMoney.Value;
            TestGame.Mark();
            TestGame.Run("click " + social, "wait 1.5");
            Assert.Contains("OpenURL: http", TestGame.LogSinceMark);
            Assert.Equal(before + 1000, profile.TotalMoney.Value);
            PopupManager.Instance.DestroyAll();
            TestGame.Run("wait 0.1", "click " + social, "wait 1.5");
            Assert.Contains("You already got gold for this action!", Screen);
            Assert.Equal(before + 1000, profile.TotalMoney.Value);
            PopupManager.Instance.DestroyAll();
        }
        Assert.Contains("text: Money/Gold = 3500", Screen);

        TestGame.Run("wait 0.1", "click Close", "wait 3");
        Assert.Equal("UpgradesScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void BillingConsumesPacksBeforeTheGoldAndUnlocksOnlyOnAPaidPurchaseOrRestore()
    {
        TestGame.Run("load MoneyScene", "wait 0.5");
        var profile = GameSession.Instance.Profile;
        int goldAt = -1;
        Action onGold = () => goldAt = TestGame.Log.Length;
        profile.TotalMoney.ChangeHandlers += onGold;
        try
        {
            // Reset drops every subscriber: the game's billing subscribes again as it does at start.
            GoogleIABTestHooks.Reset();
            var billing = new AndroidInAppBilling("key");
            profile.TotalMoney.Value = 0;
            profile.UnlockedGame.Value = 0;

            billing.BuyItem(BillingItems.FullGame);
            Assert.Equal(0, profile.UnlockedGame.Value);
            Assert.Contains("Could not buy the item!", Screen);

            GoogleIABTestHooks.AnswerPaid(true);
            int start = TestGame.Log.Length;
            billing.BuyItem(BillingItems.SmallPack);
            Assert.Equal(100000, profile.TotalMoney.Value);
            Assert.InRange(TestGame.Log.IndexOf("GoogleIAB: consumeProduct small_pack", start), start, goldAt);
            billing.BuyItem(BillingItems.BigPack);
            Assert.Equal(400000, profile.TotalMoney.Value);
            billing.BuyItem(BillingItems.FullGame);
            Assert.Equal(1, profile.UnlockedGame.Value);
            Assert.Equal(400000, profile.TotalMoney.Value);
            Assert.DoesNotContain("consumeProduct fullgame", TestGame.Log.Substring(start));
            PopupManager.Instance.DestroyAll();

            GoogleIABTestHooks.AnswerState(GooglePurchase.GooglePurchaseState.Canceled);
            foreach (var id in BillingItems.All().Keys)
            {
                billing.BuyItem(id);
            }
            Assert.Contains("The purchase was canceled!", Screen);
            Assert.Equal(400000, profile.TotalMoney.Value);
            Assert.Equal(1, profile.UnlockedGame.Value);

            GoogleIABTestHooks.AnswerState(GooglePurchase.GooglePurchaseState.Refunded);
            billing.BuyItem(BillingItems.SmallPack);
            Assert.Equal(400000, profile.TotalMoney.Value);
            billing.BuyItem(BillingItems.FullGame);
            Assert.Equal(0, profile.UnlockedGame.Value);

            // A restore: the store reports what the player owns when billing starts.
            GoogleIABTestHooks.Reset();
            GoogleIABTestHooks.AddOwnedPurchase(BillingItems.FullGame);
            GoogleIABTestHooks.AddOwnedPurchase(BillingItems.SmallPack);
            new AndroidInAppBilling("key");
            Assert.Equal(1, profile.UnlockedGame.Value);
            Assert.Equal(500000, profile.TotalMoney.Value);
        }
        finally
        {
            GoogleIABTestHooks.Reset();
            new AndroidInAppBilling("key");
            profile.TotalMoney.ChangeHandlers -= onGold;
            profile.TotalMoney.Value = 0;
            profile.UnlockedGame.Value = 0;
            PopupManager.Instance.DestroyAll();
        }
    }

    [Fact]
    public void GoldLevelsControlsSoundAndTheRatingChoiceSurviveARestart()
    {
        TestGame.Run("load StartMenuScene", "wait 0.5");
        try
        {
            var profile = GameSession.Instance.Profile;
            profile.TotalMoney.Value = 4321;
            new PersistedInt(profile.UpgradeSpeed.PersistentName, 0).Value = 3;
            SensorManager.Instance.ActiveIndex = 2;
            SoundManager.Instance.SoundsEnabled = true;
            SoundManager.Instance.MusicEnabled = true;
            TestGame.Run("click OnClickSound", "click OnClickMusic");
            PlayerPrefs.DeleteKey(RateKey);
            for (int i = 0; i < 3 && !RateGamePopup.TryToShow(); i++)
            {
            }
            TestGame.Run("click Never", "wait 1");

            // The host starts again over the same file.
            PlayerPrefs.UseFile(TestGame.PrefsFile);
            var reloaded = new PlayerProfile();
            Assert.Equal(4321, reloaded.TotalMoney.Value);
            Assert.Equal(3, reloaded.UpgradeSpeed.UnitValue());
            Assert.Equal(2, SensorManager.Instance.ActiveIndex);
            Assert.False(SoundManager.Instance.SoundsEnabled);
            Assert.False(SoundManager.Instance.MusicEnabled);
            for (int i = 0; i < 3; i++)
            {
                Assert.False(RateGamePopup.TryToShow());
            }
        }
        finally
        {
            new PersistedInt(GameSession.Instance.Profile.UpgradeSpeed.PersistentName, 0).Value = 0;
            SensorManager.Instance.ActiveIndex = 0;
            SoundManager.Instance.SoundsEnabled = true;
            SoundManager.Instance.MusicEnabled = true;
            PlayerPrefs.DeleteKey(RateKey);
        }
    }
}
