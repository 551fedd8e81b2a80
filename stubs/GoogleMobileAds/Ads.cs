// Stand-in for the Google Mobile Ads plugin: a banner and a rewarded video. Ads load only while
// the internet is reachable; a video shows at once and reports rewarded and closed on the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
    public class Reward : EventArgs { }

    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class BannerView
    {
        bool loaded;

        public BannerView(string adUnitId, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
            if (loaded) Console.WriteLine("Ads: banner shown");
        }

        public void Destroy()
        {
            if (loaded) Console.WriteLine("Ads: banner removed");
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Ads: rewarded video shown");
            Host.Later(() =>
            {
                OnAdRewarded?.Invoke(this, new Reward());
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
