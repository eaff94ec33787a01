// Stand-in for the Google Mobile Ads Unity plugin's API, not the plugin itself: only what
// GoogleAdsScript calls. BannerView drives the ad network's stand-in in BannerClient.cs.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Created on the client at construction and loaded by LoadAd; the client's callbacks raise the events.
    /// </summary>
    public class BannerView : IAdListener
    {
        private IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new BannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        void IAdListener.FireAdLoaded()
        {
            Raise(AdLoaded);
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
            }
        }

        void IAdListener.FireAdOpened()
        {
            Raise(AdOpened);
        }

        void IAdListener.FireAdClosing()
        {
            Raise(AdClosing);
        }

        void IAdListener.FireAdClosed()
        {
            Raise(AdClosed);
        }

        void IAdListener.FireAdLeftApplication()
        {
            Raise(AdLeftApplication);
        }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class AdSize
    {
        /// <summary>
        /// As wide as the screen.
        /// </summary>
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Nothing creates or loads an interstitial here, so it is never loaded and shows nothing.
    /// </summary>
    public class InterstitialAd
    {
        public bool IsLoaded()
        {
            return false;
        }

        public void Show()
        {
        }
    }
}
