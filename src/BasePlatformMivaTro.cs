/*
 * Base for platforms that keep achievements locally in a NativeAchievementSystem, where gifts are
 * the unlocked achievements. OnSceneStarted counts a played session each time an upgrades scene
 * follows a game scene. When at least three sessions are counted and gifts exist, the counter
 * resets and gold collection is scheduled 0.4 seconds later.
 */
using UnityEngine;

public abstract class BasePlatformMivaTro : IPlatform
{
    private int _upgradesSceneCount;
    private bool _sessionPlayed;
    private readonly NativeAchievementSystem _achievementSystem = new NativeAchievementSystem();

    protected BasePlatformMivaTro() {}

    public override IAchievementSystem GetAchievementSystem()
    {
        return _achievementSystem;
    }

    public override void OnSceneStarted(MonoBehaviour sceneBehaviour)
    {
        if (sceneBehaviour is GameSceneBehaviour)
        {
            // Only marks that a game was played; it is counted once the upgrades scene starts.
            _sessionPlayed = true;
        }
        else if (sceneBehaviour is UpgradesSceneBehaviour)
        {
            if (_sessionPlayed)
            {
                _upgradesSceneCount++;
                _sessionPlayed = false;
            }
            // Example: game, upgrades three times gives count 3 and triggers if gifts exist; with
            // no gifts the count keeps growing, so the next upgrades visit with a gift triggers at
            // once.
            if (NumGifts > 0 && _upgradesSceneCount >= 3)
            {
                _upgradesSceneCount = 0;
                TaskManager.Instance.AddAction(new TimeActionDeferred(0.4f, AchivRedeemGoldButton.TryCollectAllGold));
            }
        }
    }

    public override void OpenGifts()
    {
        // Opening gifts by hand restarts the automatic prompt's count.
        _upgradesSceneCount = 0;
        if(NumGifts > 0)
        {
            AchivRedeemGoldButton.TryCollectAllGold();
        }
        else
        {
            MessagePopup.ShowInfo("Gifts", 
"You have not earned any achievements.\nLet's smash few monsters and you will get a lot of gold");
        }
    }

    public override int NumGifts
    {
        get { return _achievementSystem.UnlockedCount; }
    }

    protected override void OnInit(InitData data)
    {        
    }
}
