/*
 * Shows a bottom banner ad on start unless the no-ads PlayerPrefs flag is 1, and frees the banner
 * when the object is destroyed.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAds : MonoBehaviour {
    private BannerView bannerView;

    private string AdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("AppleShooterGirlNoAds") != 1)
        {
            bannerView = new BannerView(AdUnitId, AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerView.LoadAd(request);
        }
        
	}
	
    void OnDestroy()
    {
        // Null when Start skipped the ad.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
}
