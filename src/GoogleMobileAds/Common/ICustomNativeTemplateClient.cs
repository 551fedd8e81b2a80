using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A CustomNativeAd interface.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the custom native template identifier.
        /// </summary>
        /// <returns>The template identifier.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array.
        /// </summary>
        /// <returns>The image byte array.</returns>
        /// <param name="key">The key of the image asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names of the custom native template ad.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the string for the asset corresponding to the key.
        /// </summary>
        /// <returns>The string corresponding to the key.</returns>
        /// <param name="key">The key of the asset.</param>
        string GetText(string key);

        /// <summary>
        /// Attempts to perform a click on the GoogleMobileAds' UIView that displays ad assets.
        /// If no asset was registered for assetName, or if the asset was not clickable then no 
        /// action will be taken.
        /// </summary>
        /// <param name="assetName">The key identifying the asset view component.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression of the CustomNativeTemplateAd which will start
        /// tracking any video content of the ad.
        /// </summary>
        void RecordImpression();
    }
}
