/*
 * Loads one Google Mobile Ads interstitial on Awake and shows it on request, unless the stored
 * no-ads purchase flag is set.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GameAdds : MonoBehaviour {
    
    private const string AD_UNIT_ID = "";
    private const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000000";

    public static GameAdds instance;
    public InterstitialAd interstitial;
    public bool adsTrigger;

    void Awake(){
        
       
        instance = this;
        // Cache cleanup and the ad request run inside a try whose catch discards any exception, so
        // a failure here is swallowed and Awake still finishes.
        try
        {
            GC.Collect();
            Resources.UnloadUnusedAssets();
            Caching.CleanCache();
            RequestInterstitial();
        }
        catch(Exception){ 
        }
    }


    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(INTERSTITIAL_ID);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        // Shows only when loading has finished and AppleShooterGirlNoAds isn't 1; InApp_NoAds
        // writes that flag when the no-ads product is bought.
        if (interstitial.IsLoaded() && PlayerPrefs.GetInt("AppleShooterGirlNoAds") != 1){
            interstitial.Show();
        }
    }
    

       
}
