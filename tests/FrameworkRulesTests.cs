using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FrameworkRulesTests
{
    [Fact]
    public void QueueRunsActionsOneAfterAnotherAndTimeActionsAllAtOnce()
    {
        var order = new List<string>();
        var queue = new TimeActionsQueue();
        queue.AddAction(new TimeActionDeferred(1, () => order.Add("first")));
        queue.AddAction(new TimeActionDeferred(1, () => order.Add("second")));
        var parallel = new TimeActions();
        parallel.AddAction(new TimeActionDeferred(1, () => order.Add("a")));
        parallel.AddAction(new TimeActionDeferred(1, () => order.Add("b")));

        for (int i = 0; i < 3; i++)
        {
            queue.Update(0.5f);
        }
        for (int frame = 0; frame < 66; frame++)
        {
            Engine.Step(1 / 60f);
            parallel.Update();
        }

        Assert.Equal(new[] { "first" }, order.GetRange(0, 1));
        queue.Update(0.5f);
        Assert.Equal(new[] { "first", "a", "b", "second" }, order);
    }

    [Fact]
    public void PersistedIntSurvivesReloadOfThePrefsFile()
    {
        var host = TestGame.Host;
        new PersistedInt("Test.Value", 0).Value = 42;
        PlayerPrefs.UseFile(TestGame.PrefsFile);

        Assert.Equal(42, new PersistedInt("Test.Value", 0).Value);
        Assert.Equal(7, new PersistedInt("Test.Missing", 7).Value);
    }

    [Fact]
    public void UpgradeValueAndCostFollowTheLevel()
    {
        var host = TestGame.Host;
        var attack = new PlayerProfile().UpgradeAttack;
        PlayerPrefs.SetInt(attack.PersistentName, 0);
        Assert.Equal(GameBalance.MinDuckAttack, attack.ComputeValue());
        Assert.Equal(GameBalance.ComputeNextUpgradeCost(0, attack.CostFactor), attack.ComputeNextCost());

        PlayerPrefs.SetInt(attack.PersistentName, GameBalance.MaxUpgradeValue);
        Assert.True(attack.IsMax());
        Assert.Equal(GameBalance.MaxDuckAttack, attack.ComputeValue());
        PlayerPrefs.SetInt(attack.PersistentName, 0);
    }
}
