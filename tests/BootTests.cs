/*
 * Each test starts its own host process with a fresh preferences file through TestGame.Process and
 * checks the printed output, for behaviour that happens only once per process. When a script has
 * several show commands, the output is split on them so each part holds what one dump printed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>What happens once per host process, in a host process of its own: the boot, the first-time help, a test scene's own set-up.</summary>
public class BootTests
{
    [Fact]
    public void StartMenuBootsPlatformAdsAchievementsAndMenuMusic()
    {
        var output = TestGame.Process(TestGame.NewPrefsFile(), "load StartMenuScene", "wait 1", "show");

        Assert.Contains("Platform created: ", output);
        Assert.Contains("achievements: 36", output);
        Assert.Contains("AdColony: Configure", output);
        Assert.Contains("StubAdsManager->ShowBanner", output);
        Assert.Contains("StubAdsManager->ShowInterstitial", output);
        // The object list is compared as a whole, so its order in the dump matters too.
        Assert.Contains("objects: Camera (0, 0), InitGame (0, 0), StartMenu (0, 0), LevelDirector (0, 0), PopupManager (0, 0), SoundManager (0, 0), TaskManager (0, 0)", output);
        Assert.Contains("playing: main_menu (loop)", output);
    }

    [Fact]
    public void HelpOpensOnceWhenTheFirstRunTakesOffAndPagesToOK()
    {
        var output = TestGame.Process(TestGame.NewPrefsFile(), "load GameScene", "wait 2", "show", "wait 2", "show",
            "click OnClickNext", "show", "click OnClickNext", "show", "click OnClickNext", "wait 0.5", "show",
            "key Alpha1 down", "wait 0.1", "key Alpha1 up", "wait 8", "show");
        var shows = output.Split("> show").Skip(1).ToArray();

        // Two seconds in, the help has not opened yet.
        Assert.DoesNotContain("HelpPopup(Clone)", shows[0]);
        // The help pauses the game by setting the time scale to 0 while it is open.
        Assert.Contains("timeScale: 0", shows[1]);
        Assert.Contains("text: Step1/", shows[1]);
        Assert.Contains("ButtonNext/Label = Next", shows[1]);
        Assert.Contains("text: Step2/", shows[2]);
        Assert.Contains("text: Step3/", shows[3]);
        Assert.Contains("ButtonNext/Label = OK", shows[3]);
        Assert.DoesNotContain("HelpPopup(Clone)", shows[4]);
        // Closing with OK restores the time scale and the run goes on.
        Assert.Contains("timeScale: 1", shows[4]);
        Assert.Contains("run level: GameScene", shows[4]);
        Assert.DoesNotContain("HelpPopup(Clone)", shows[5]);
        // Exactly one open over the whole script, even after a key press and eight more seconds.
        Assert.Single(Regex.Matches(output, "open popup: UI/HelpPopup"));
    }

    [Fact]
    public void TestSceneSetsUpTheEnvironmentOnItsOwn()
    {
        var output = TestGame.Process(TestGame.NewPrefsFile(), "load TestScene", "wait 1", "show");

        // The test scene creates the same managers on its own, without the start menu's objects.
        Assert.Contains("objects: Camera (0, 0), Test (0, 0), LevelDirector (0, 0), PopupManager (0, 0), SoundManager (0, 0), TaskManager (0, 0)", output);
        Assert.DoesNotContain("ERROR", output);
    }
}
