using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface provides a layer of abstraction between the platform specific implementations
    // of the banner client.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view with the specified Ad unit ID and size.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad on the banner view.
        void LoadAd(AdRequest request);

        // Displays the banner view.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
