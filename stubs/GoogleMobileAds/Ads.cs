// Stand-in for the Google Mobile Ads SDK: BannerView and InterstitialAd hand every call to one
// client, which loads a request at once and prints what would appear when shown.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        IGoogleMobileAdsBannerClient client = new AdClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public void Show() { client.ShowBannerView(); }
        public void Hide() { client.HideBannerView(); }
    }

    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient client = new AdClient();

        public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public bool IsLoaded() { return client.IsLoaded(); }
        public void Show() { client.ShowInterstitial(); }
    }
}

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        string ad;
        bool loaded;

        public void CreateBannerView(string adUnitId, Api.AdSize adSize, Api.AdPosition position)
        {
            ad = "banner " + adUnitId + " at the " + position;
        }

        public void CreateInterstitialAd(string adUnitId) { ad = "interstitial " + adUnitId; }
        /// <summary>
        /// Marks the ad loaded at once, whereas the Google Mobile Ads SDK loads a request over the
        /// network and IsLoaded turns true only when that finishes.
        /// </summary>
        public void LoadAd(Api.AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void ShowBannerView() { Console.WriteLine("[ads] show " + ad); }
        public void HideBannerView() { Console.WriteLine("[ads] hide " + ad); }
        public void ShowInterstitial() { Console.WriteLine("[ads] show " + ad); }
        public void DestroyBannerView() { loaded = false; }
        public void DestroyInterstitial() { loaded = false; }
    }
}
