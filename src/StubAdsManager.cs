/*
 * Implements every CommonAdsManager call by writing a line naming it to the Unity console, with no
 * ad shown. Both interstitial calls return false, as the Appodeal version's do.
 */
using UnityEngine;

public class StubAdsManager : CommonAdsManager
{
    public StubAdsManager() {
    }
//----------------------------------------------//

    public override void ShowBanner() {
        Debug.Log( "StubAdsManager->ShowBanner" );
    }

//----------------------------------------------//

    public override void HideBanner() {
        Debug.Log( "StubAdsManager->HideBanner" );
    }

//----------------------------------------------//

    public override bool ShowInterstitial() {
        Debug.Log( "StubAdsManager->ShowInterstitial" );
        return false;
    }

//----------------------------------------------//

    public override bool ShowVideoInterstitial() {
        Debug.Log( "StubAdsManager->ShowVideoInterstitial" );
        return false;
    }
}
