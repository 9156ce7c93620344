/// <summary>
/// Android platform that tracks achievements locally with NativeAchievementSystem and counts
/// unlocked ones as gifts, but has no purchase flow: BuyItem only shows an info popup. OpenGifts
/// and OnInit do nothing, and PrepareAdsData returns default ad settings. Store links reuse the
/// developer page and AndroidPlatformMivaTro.GameUrl.
/// </summary>
public class PlatformAndroidKiipMe : IPlatform
{
    private readonly NativeAchievementSystem _achievementSystem = new NativeAchievementSystem();
    
	public PlatformAndroidKiipMe() {}

    protected override void OnInit(InitData data)
    {
    }

    public override void BuyItem(string itemId)
    {
        MessagePopup.ShowInfo("KiipMe", "Not implemented yet");
    }

    public override IAchievementSystem GetAchievementSystem()
    {
        return _achievementSystem;
    }

    public override void OpenGifts()
    {
        
    }

    public override int NumGifts
    {
        get { return _achievementSystem.UnlockedCount; }
    }

    public override void MoreGames()
    {
        OpenExternalUrl("https://play.google.com/store/apps/developer?id=MivaTro+Games");
    }

    public override void OpenGamePage()
    {
        OpenExternalUrl(AndroidPlatformMivaTro.GameUrl);
    }

    protected override InitAdsData PrepareAdsData()
    {
        return new InitAdsData();
    }
}
