using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void StartMenuBootsPlatformAdsAchievementsPopupsAndMenuMusic()
    {
        TestGame.Run("load StartMenuScene", "wait 1");
        var screen = GameHost.Show();

        Assert.Contains("Platform created: ", TestGame.Log);
        Assert.Contains("InitAds", TestGame.Log);
        Assert.Contains("AdColony: Configure", TestGame.Log);
        Assert.Equal(36, IPlatform.AchivSystem.Count);
        Assert.NotNull(Object.FindObjectOfType<PopupManager>());
        Assert.Contains("scene: StartMenuScene", screen);
        Assert.Contains("playing: main_menu (loop)", screen);
    }
}
