/// <summary>
/// AdMob banner and interstitial. The AdMob SDK is not part of this build, so the calls are
/// answered as StubAdsManager answers them: logged, nothing shown.
/// </summary>
public class AdMobManager : StubAdsManager
{
    public AdMobManager(string bannerId, string interstitialId)
    {
    }
}
