// Stand-in for the Google Mobile Ads SDK: reaches no network. An ad loads at once, or fails to when
// offline is set; the start closes the ad on screen or clicks through it for the person watching.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new();
        }
    }
    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public static bool offline;
        public static InterstitialAd onScreen;
        bool loaded;
        public event EventHandler OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request)
        {
            if (offline) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
            else { loaded = true; OnAdLoaded?.Invoke(this, EventArgs.Empty); }
        }
        public bool IsLoaded() => loaded;
        public void Show()
        {
            loaded = false;
            onScreen = this;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }
        public void Close()
        {
            onScreen = null;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
        public void Leave() => OnAdLeavingApplication?.Invoke(this, EventArgs.Empty);
        public void Destroy() => loaded = false;
    }
}
