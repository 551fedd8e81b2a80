using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// interface for ad loader clients.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Occurs when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when a CustomNativeTemplateAd has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(AdRequest request);
    }
}
