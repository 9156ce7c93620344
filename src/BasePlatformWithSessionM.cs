/*
 * Base for platforms whose achievements and gifts come from SessionM. OnInit activates the
 * SessionM object supplied in InitData, registers the achievement system as the SessionM callback
 * and logs a "visit" action. The gift count and the gift portal are both provided by SessionM.
 */
using UnityEngine;

public abstract class BasePlatformWithSessionM : IPlatform
{
    private readonly SessionMAchievementSystem _achievementSystem;

    protected BasePlatformWithSessionM()
    {
        _achievementSystem = new SessionMAchievementSystem();
    }

    protected override void OnInit(InitData data)
    {
        data.SessionM.SetActive(true);
        SessionM.GetInstance().SetCallback(_achievementSystem);
        _achievementSystem.LogAction("visit");
    }

    public override IAchievementSystem GetAchievementSystem()
    {
        return _achievementSystem;
    }

    public override void OpenGifts()
    {
        SessionM.GetInstance().ShowPortal();
    }

    public override int NumGifts
    {
        get { return _achievementSystem.NumGifts; }
    }
}
