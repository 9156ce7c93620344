/*
 * Implements the CommonAdsManager overrides with empty bodies. The key passed to the constructor
 * is not stored, banner calls change nothing, and both interstitial calls always return false.
 */
using UnityEngine;

public class AppodealAdsManager : CommonAdsManager
{
//----------------------------------------------//

    public AppodealAdsManager ( string appKey ) {

    }

//----------------------------------------------//

    public override void ShowBanner () {

    }

//----------------------------------------------//

    public override void HideBanner () {

    }

//----------------------------------------------//

    public override bool ShowInterstitial () {
        return false;
    }

//----------------------------------------------//

    public override bool ShowVideoInterstitial () {
        return false;
    }

}
