using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <exclude />
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an InterstitialAd.
        void LoadAd(AdRequest request);

        // Returns if an InterstitialAd is loaded.
        bool IsLoaded();

        // Displays the loaded InterstitialAd to the user.
        void ShowInterstitial();

        // Destroys the InterstitialAd and clears any memory in use.
        void DestroyInterstitial();

        // Sets the listener and your app's public key to initiate in-app purchases.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
