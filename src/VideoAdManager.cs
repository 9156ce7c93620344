/*
 * Wraps AdColony for one ad zone. Init has to run first, because until then ShowAd only logs and
 * returns false.
 */
using UnityEngine;

public static class VideoAdManager
{
	private static string _zoneId;
	
	public static void Init(string appId, string zoneId)
	{
		_zoneId = zoneId;
		AdColony.Configure("1.0", appId, new string[]{_zoneId});
	}
	
	public static bool ShowAd()
	{
		if(_zoneId == null) {
			Debug.Log("AdColony: zone id is not specified!");
			return false;
		}
		Debug.Log("AdColony: show interstitial");
		// Returns whether the ad was shown, and returns false when no video is ready.
		if(AdColony.IsVideoAvailable(_zoneId)) {
			return AdColony.ShowVideoAd(_zoneId);
		}
		Debug.Log("AdColony: not available!");
		return false;
	}
}
