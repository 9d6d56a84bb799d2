/*
 * Manages Google Mobile Ads: a top smart banner loaded and shown at Start, and one interstitial
 * per showAd call that Update tries to display every frame. The interstitial is shown only when
 * all four conditions hold: "noads" is 0, it has loaded, it has not already been shown since the
 * last showAd, and more than 60 seconds have passed since "lastAdTime".
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class displayAd : MonoBehaviour {

    InterstitialAd interstitial;
    bool is_ad_showed;
    public bool is_game_started;
    BannerView bannerView;
    string ad_unit_id =  "YOUR_INTERSTITIAL_AD_UNIT_ID";
    string ad_banner_unit_id = "YOUR_BANNER_AD_UNIT_ID";



    void Start () {

        ad_unit_id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        ad_banner_unit_id = "YOUR_BANNER_AD_UNIT_ID";
        showAd();
        bannerView = new BannerView(ad_banner_unit_id, AdSize.SmartBanner, AdPosition.Top);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        bannerView.Hide();
        showBanner();
    }

    void Update () {
        showInterstitial();
    }

    public void showAd(){
        print ("REKLAM CAGIR");
        // Clearing the flag allows one more interstitial, and loadAds replaces the previous
        // InterstitialAd with a fresh one.
        is_ad_showed = false;
        loadAds ();
    }

    public void loadAds()
    {
        interstitial = new InterstitialAd(ad_unit_id);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void showBanner()
    {

        bannerView.Show();
    }

    public void hideBanner()
    {
        bannerView.Hide();
    }

    public  void showInterstitial(){
        if (PlayerPrefs.GetInt("noads", 0) == 0)
        {
            System.DateTime origin = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
            int timestamp = (int)(System.DateTime.UtcNow - origin).TotalSeconds;
            // Example: with lastAdTime 1000, a timestamp of 1061 passes the 60-second gap, while
            // 1060 still waits.
            if (timestamp - PlayerPrefs.GetInt("lastAdTime", 0) > 60 && !is_ad_showed && interstitial.IsLoaded())
            {
                interstitial.Show();
                PlayerPrefs.SetInt("lastAdTime", timestamp);
                is_ad_showed = true;
            }

        }
        
	}

}
