// Stand-in for the ad network behind the banner, not the network itself: it holds the one banner
// and serves a blank placeholder in place of an ad. Nothing leaves this machine.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class BannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;
        private string adUnitId;
        private AdSize adSize;
        private AdPosition position;

        public BannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        /// <summary>
        /// Reports the placeholder loaded, or a failure where the banner has no ad unit id.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                listener.FireAdFailedToLoad("No ad unit id");
                return;
            }
            Debug.Log("Blank " + adSize + " placeholder for " + adUnitId + " at the " + position);
            listener.FireAdLoaded();
        }

        public void ShowBannerView()
        {
            Debug.Log("Banner shown at the " + position);
        }

        public void HideBannerView()
        {
            Debug.Log("Banner hidden");
        }

        public void DestroyBannerView()
        {
            adUnitId = null;
        }
    }
}
