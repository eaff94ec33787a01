/*
 * Internal contracts for platform ad clients. A listener receives ad lifecycle events, from loaded
 * or failed through opened, closing, closed and left application. Banner and interstitial clients
 * are created with an ad unit id, loaded with a request, shown and then destroyed.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }

    internal interface IGoogleMobileAdsBannerClient
    {
        #region Banner client methods

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();

        #endregion
    }

    internal interface IGoogleMobileAdsInterstitialClient
    {
        #region Interstitial client methods

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Reports whether an ad has finished loading, so a caller can check it before
        /// ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        #endregion
    }
}
