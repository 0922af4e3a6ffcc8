using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides a layer of abstraction between the platform specific implementations
    // of the interstitial client.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial.
        void CreateInterstitialAd(String adUnitId);

        // Loads an ad on the interstitial.
        void LoadAd(AdRequest request);

        // Returns a value indicating whether the interstitial finished loading.
        bool IsLoaded();

        // Displays an interstitial.
        void ShowInterstitial();

        // Destroys an interstitial.
        void DestroyInterstitial();
    }
}
