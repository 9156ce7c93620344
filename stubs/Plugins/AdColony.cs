// Stand-in for the AdColony video ad SDK: prints what was asked. A video is always available and showing it
// reports it was watched (ShowVideoAd returns true), so the rewards for watching are given. Nothing is fetched from the network.
using UnityEngine;

public static class AdColony
{
    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        Debug.Log("AdColony: Configure version " + appVersion + ", app " + appId + ", zones " + string.Join(", ", zoneIds));
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return true;
    }

    public static bool ShowVideoAd(string zoneId)
    {
        Debug.Log("AdColony: ShowVideoAd zone " + zoneId + " (stand-in: video watched)");
        return true;
    }
}
