// Stand-in for the NorvaRix cross-promotion plugin: the interstitial between screens and the
// cross-promo icon. Both need the internet; each reports to its listener on the next frame.
using System;
using UnityEngine;

public static class NorvaRixAds
{
    static INorvaRixAdsListener listener;

    public static void Init(INorvaRixAdsListener adsListener) { listener = adsListener; }

    public static void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Host.Later(listener.onFail);
            return;
        }
        Console.WriteLine("Ads: interstitial shown");
        Host.Later(listener.onClose);
    }
}

public static class NorvaRixAdsIcon
{
    static INorvaRixAdsListenerIcon listener;

    public static void Init(INorvaRixAdsListenerIcon iconListener) { listener = iconListener; }

    public static void Show()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Host.Later(() => listener?.onFail());
            return;
        }
        Console.WriteLine("Ads: cross-promo icon shown");
        Host.Later(() => listener?.onLoad());
    }
}
