/*
 * Plays between-run flows through TestGame's command strings and checks the results in
 * GameHost.Show, the profile's persisted values and the host log. Several tests write profile
 * values directly and then reload a scene so its views read them, and put back what they changed
 * at the end; the billing test does that in a finally block, together with resetting the store
 * hooks. The last test runs two host processes over one preferences file to check what a restart
 * keeps.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Between runs: game over, upgrades, the shop, the billing rules, and the saved profile with the rating prompt.
/// </summary>
public class BetweenRunsTests
{
    static int ActivePips(string upgradeName)
    {
        // Single fails if no panel, or more than one, has a text equal to the upgrade's name.
        var panel = TestGame.All<UpgradePanelBehaviour>().Single(p => p.GetComponentsInChildren<tk2dTextMesh>().Any(t => t.text == upgradeName));
        // GetComponentsInChildren skips inactive objects by default, so this counts only the pips
        // that are showing.
        return panel.GetComponentsInChildren<tk2dSprite>().Count(s => s.gameObject.name.StartsWith("Pip"));
    }

    [Fact]
    public void GameOverShowsTheRunAddsItsGoldAtOnceAndCountsItUp()
    {
        TestGame.StartGame();
        var session = GameSession.Instance;
        session.Profile.TotalMoney.Value = 1000;
        TestGame.Run("wait 20");
        // Mark notes the log position so Since(mark) holds only what the game over wrote.
        int mark = TestGame.Mark;
        TestGame.EndRun();
        var meters = GameBalance.UnitsToMeters(session.Distance);
        // The expected total adds the run's gold to the 1000 set above: meters through
        // GameBalance.MetersToGold, scaled by the platform's factor and truncated to int.
        int gold = (int)(1000 + GameBalance.MetersToGold(meters) * IPlatform.Instance.MetersToGoldFactor());

        Assert.Equal(gold, session.Profile.TotalMoney.Value);
        // The profile holds the full sum at once while the label still shows the old 1000; the
        // label counts up afterwards.
        Assert.Contains("text: GameOver/Money = 1000", GameHost.Show());
        Assert.Contains("StubAdsManager->ShowBanner", TestGame.Since(mark));
        Assert.Contains("StubAdsManager->ShowInterstitial", TestGame.Since(mark));
        TestGame.Run("wait 6");
        var counting = GameHost.Show();
        Assert.Contains("playing: gold_collect (loop)", counting);
        // Mid count-up the shown value must lie strictly between the old total and the new one.
        Assert.InRange(int.Parse(Regex.Match(counting, @"GameOver/Money = (\d+)").Groups[1].Value), 1001, gold - 1);
        TestGame.Run("wait 2.5");
        var shown = GameHost.Show();
        Assert.Contains("text: GameOver/Time = " + UDate.TimeFormat(session.FlyTime), shown);
        Assert.Contains("text: GameOver/Distance = " + Convert.ToString(meters) + "m", shown);
        Assert.Contains("text: GameOver/Kills = " + session.TotalKills, shown);
        Assert.Contains("text: GameOver/Money = " + gold, shown);
        // Closes any open popups so the menu button can be clicked.
        PopupManager.Instance.DestroyAll();
        TestGame.Run("click OnClickMenu", "wait 3");
        Assert.Equal("StartMenuScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void UpgradesShowEachLevelBuyUpToTheMaximumAndSendToTheShopWithoutGold()
    {
        TestGame.Run("load UpgradesScene", "wait 0.5");
        var profile = GameSession.Instance.Profile;
        // Writing through a PersistedInt of the same persistent name sets the saved level before
        // the scene loads: attack one below the maximum, life at 0.
        new PersistedInt(profile.UpgradeAttack.PersistentName, 0).Value = GameBalance.MaxUpgradeValue - 1;
        new PersistedInt(profile.UpgradeLife.PersistentName, 0).Value = 0;
        int cost = profile.UpgradeAttack.ComputeNextCost();
        // Ten gold remains after buying the next attack level, too little for a life upgrade.
        profile.TotalMoney.Value = cost + 10;

        // Reloads so the panels read the values written above.
        TestGame.Run("load UpgradesScene", "wait 1");
        var screen = GameHost.Show();
        Assert.Equal(4, TestGame.All<UpgradePanelBehaviour>().Length);
        foreach (var meta in profile.Upgrades)
        {
            Assert.Contains("Panel(Clone)/Name = " + meta.Name, screen);
            Assert.Contains("Panel(Clone)/Desc = " + meta.Desc, screen);
        }
        Assert.Contains("text: ButtonBuy/Cost = " + cost, screen);
        Assert.Contains("text: UpgradesScene/Gold = " + (cost + 10), screen);
        Assert.Equal(9, ActivePips("Attack"));

        // Buttons are clicked by their labels: the cost label buys, and clicking the MAX label it
        // shows afterwards must not charge again.
        TestGame.Run("click " + cost, "wait 0.5", "click MAX", "wait 0.5");
        Assert.Equal(10, profile.TotalMoney.Value);
        Assert.True(profile.UpgradeAttack.IsMax());
        Assert.Equal(10, ActivePips("Attack"));
        Assert.Contains("text: UpgradesScene/Gold = 10", GameHost.Show());

        TestGame.Run("click " + profile.UpgradeLife.ComputeNextCost(), "wait 0.5");
        Assert.Contains("MessagePopup(Clone)/Message = Not enough gold!", GameHost.Show());
        Assert.Equal(0, profile.UpgradeLife.UnitValue());
        // The add-gold button leads to the shop scene.
        TestGame.Run("click AddGold", "wait 3");
        Assert.Equal("MoneyScene", Engine.LoadedLevelName);
        // Puts the attack level back for later tests.
        new PersistedInt(profile.UpgradeAttack.PersistentName, 0).Value = 0;
    }

    [Fact]
    public void ShopPacksAreRefusedByTheStoreWhileTheVideoAndTheSocialPageGiveTheirGoldOnce()
    {
        // A game over brings the free rewards back.
        TestGame.StartGame();
        TestGame.EndRun();
        TestGame.Run("wait 2.5", "load MoneyScene", "wait 1");
        var profile = GameSession.Instance.Profile;
        // Zero gold makes each reward visible as an exact total.
        profile.TotalMoney.Value = 0;

        // The pack button starts a store purchase; the store refuses it and no gold is added.
        Assert.Contains("GoogleIAB: purchaseProduct small_pack", TestGame.Run("click ^Cffff00ff$0.99", "wait 1"));
        Assert.Contains("Could not buy the item!", GameHost.Show());
        Assert.Equal(0, profile.TotalMoney.Value);

        TestGame.Run("click OK", "wait 0.5", "click Watch", "wait 1.5");
        Assert.Contains("You got free gold! | ^Cffff00ff1500", GameHost.Show());
        Assert.Equal(1500, profile.TotalMoney.Value);

        // The first Like adds 1000 (2500 after the video's 1500); a second one is refused and the
        // total stays.
        Assert.Contains("OpenURL: http://www.facebook.com/", TestGame.Run("click OK", "wait 0.5", "click Like", "wait 1.5"));
        Assert.Equal(2500, profile.TotalMoney.Value);
        TestGame.Run("click OK", "wait 0.5", "click Like", "wait 1.5");
        Assert.Contains("You already got gold for this action!", GameHost.Show());
        Assert.Equal(2500, profile.TotalMoney.Value);
        Assert.Contains("text: Money/Gold = 2500", GameHost.Show());

        // Closing the shop returns to the upgrades scene.
        TestGame.Run("click OK", "wait 0.5", "click Close", "wait 3");
        Assert.Equal("UpgradesScene", Engine.LoadedLevelName);
    }

    [Fact]
    public void BillingConsumesPacksBeforeTheGoldAndUnlocksOnlyOnAPaidPurchaseOrRestore()
    {
        TestGame.Run("load MoneyScene", "wait 0.5");
        var profile = GameSession.Instance.Profile;
        int goldAt = -1;
        // Records the log mark at the moment TotalMoney changes, so the consume call can be
        // ordered against the gold credit.
        Action onGold = () => goldAt = TestGame.Mark;
        profile.TotalMoney.ChangeHandlers += onGold;
        try
        {
            profile.TotalMoney.Value = 0;
            profile.UnlockedGame.Value = 0;
            IPlatform.Instance.BuyItem(BillingItems.FullGame);
            // With the store's default answer the full game stays locked.
            Assert.Equal(0, profile.UnlockedGame.Value);
            Assert.Contains("Could not buy the item!", GameHost.Show());
            PopupManager.Instance.DestroyAll();

            // From here the store answers purchases as paid.
            GoogleIABTestHooks.AnswerPaid(true);
            int start = TestGame.Mark;
            TestGame.Run("click ^Cffff00ff$0.99");
            Assert.Equal(100000, profile.TotalMoney.Value);
            // IndexOf is -1 when the consume line is missing, failing the range; otherwise it must
            // fall before the mark taken when the gold changed, so the pack is consumed before the
            // gold is credited.
            Assert.InRange(TestGame.Since(start).IndexOf("GoogleIAB: consumeProduct small_pack"), 0, goldAt - start);
            IPlatform.Instance.BuyItem(BillingItems.FullGame);
            Assert.Equal(1, profile.UnlockedGame.Value);
            Assert.Equal(100000, profile.TotalMoney.Value);
            // The full game unlocks without touching the gold and is never consumed.
            Assert.DoesNotContain("consumeProduct fullgame", TestGame.Since(start));
            PopupManager.Instance.DestroyAll();

            GoogleIABTestHooks.AnswerState(GooglePurchase.GooglePurchaseState.Canceled);
            IPlatform.Instance.BuyItem(BillingItems.SmallPack);
            Assert.Contains("The purchase was canceled!", GameHost.Show());
            Assert.Equal(100000, profile.TotalMoney.Value);
            PopupManager.Instance.DestroyAll();

            GoogleIABTestHooks.AnswerState(GooglePurchase.GooglePurchaseState.Refunded);
            IPlatform.Instance.BuyItem(BillingItems.FullGame);
            // A refunded purchase leaves the full game locked.
            Assert.Equal(0, profile.UnlockedGame.Value);

            // A restore: the store's inventory holds the full game, as the game's billing asks for it at start.
            GoogleIABTestHooks.AddOwnedPurchase(BillingItems.FullGame);
            // Asks the store for every billing item's key, as a restore does.
            GoogleIAB.queryInventory(BillingItems.All().Keys.ToArray());
            Assert.Equal(1, profile.UnlockedGame.Value);
        }
        finally
        {
            // Runs whether or not an assertion failed, so later tests see the default store
            // answer, no extra handler and zero gold.
            GoogleIABTestHooks.Reset();
            profile.TotalMoney.ChangeHandlers -= onGold;
            profile.TotalMoney.Value = 0;
            profile.UnlockedGame.Value = 0;
            PopupManager.Instance.DestroyAll();
        }
    }

    /// <summary>
    /// RunToGameOver loads a game, holds K briefly, answers No and dumps the screen after the game
    /// over; Skip(2) drops its load and first wait to go on in a game already running. FirstRun
    /// also pages through the first-time help with three Next clicks.
    /// </summary>
    static readonly string[] RunToGameOver = { "load GameScene", "wait 4", "key K down", "wait 0.1", "key K up", "wait 2", "click No", "wait 12", "show" };
    static readonly string[] FirstRun = { "load GameScene", "wait 4", "click OnClickNext", "click OnClickNext", "click OnClickNext" };

    [Fact]
    public void GoldLevelsControlsSoundAndTheRatingChoiceSurviveARestart()
    {
        var prefs = TestGame.NewPrefsFile();
        // One process toggles sound, changes the controls, plays three game overs, answers Never
        // to the rating prompt, then buys through the button labelled 715.
        var first = TestGame.Process(prefs, new[] { "load StartMenuScene", "wait 0.5", "click OnClickSound", "click OnClickSettings", "wait 0.5",
            "click OnClickControlls", "click Close", "wait 0.5" }.Concat(FirstRun).Concat(new[] { "key M down", "wait 0.1", "key M up" })
            .Concat(RunToGameOver.Skip(2)).Concat(RunToGameOver).Concat(RunToGameOver).Concat(new[] { "click Never", "wait 1", "load UpgradesScene", "wait 1", "click 715", "wait 0.5", "show" }).ToArray());
        // Each part after a show command holds one dump: the three game overs, then the upgrades
        // scene.
        var shows = first.Split("> show").Skip(1).ToArray();
        Assert.DoesNotContain("Rating", shows[0] + shows[1]);
        // The rating prompt appears only at the third game over.
        Assert.Contains("MessagePopup(Clone)/Message = Do you like the game? | Please rate it!", shows[2]);
        var gold = Regex.Match(shows[3], @"UpgradesScene/Gold = (\d+)").Groups[1].Value;
        Assert.Contains("PlayerProfile.UpgradeAttack=1", shows[3]);

        // A second process on the same preferences file must keep the gold, the bought level, the
        // controls and the sound setting.
        var second = TestGame.Process(prefs, new[] { "load UpgradesScene", "wait 1", "show", "load StartMenuScene", "wait 0.5", "click OnClickSettings", "wait 0.5", "show" }
            .Concat(FirstRun).Concat(RunToGameOver.Skip(2)).Concat(RunToGameOver).Concat(RunToGameOver).ToArray());
        shows = second.Split("> show").Skip(1).ToArray();
        Assert.Contains("UpgradesScene/Gold = " + gold, shows[0]);
        // The next attack cost reflects the level bought in the first process.
        Assert.Contains("ButtonBuy/Cost = 1415", shows[0]);
        Assert.Contains("ControlName = Three buttons", shows[1]);
        Assert.Contains("SoundManager.SoundsEnabled=0", shows[1]);
        Assert.Contains("GameOverScene", shows[4]);
        // Once Never was chosen, the rating prompt does not return even after another three game
        // overs.
        Assert.DoesNotContain("Rating", second);
    }
}
