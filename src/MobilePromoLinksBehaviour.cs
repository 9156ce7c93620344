/*
 * Store-link buttons that open the game's App Store or Google Play page through the platform.
 * Create instantiates the prefab as active and keeps it across scene loads. It returns the object
 * so the caller can destroy it later.
 */
using UnityEngine;

public class MobilePromoLinksBehaviour : BaseUIBehaviour
{
    private void OnClickAppStore()
    {
        IPlatform.Instance.OpenExternalUrl("http://itunes.apple.com/us/app/ducks-inferno/id987986484");
    }

    private void OnClickGooglePlay()
    {
        IPlatform.Instance.OpenExternalUrl("http://play.google.com/store/apps/details?id=com.mivatro.DucksInferno");
    }

    public static GameObject Create()
    {
        var links = UGameObject.Instantiate("UI/MobilePromoLinks");
        links.SetActive(true);
        Object.DontDestroyOnLoad(links);
        return links;
    }
}
