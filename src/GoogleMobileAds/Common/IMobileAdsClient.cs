namespace GoogleMobileAds.Common
{
    /// <summary>
    /// interface for creating concrete MobileAds clients.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the mobile ads SDK with the specified appId.
        /// </summary>
        /// <param name="appId">Your application ID.</param>
        void Initialize(string appId);

        /// <summary>
        /// Sets the volume at which all audio should be played for the application.
        /// </summary>
        /// <param name="volume">A float representing the application volume.</param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Mutes or unmutes all audio for the application.
        /// </summary>
        /// <param name="muted">If set to <c>true</c> muted.</param>
		void SetApplicationMuted(bool muted);
    }
}
