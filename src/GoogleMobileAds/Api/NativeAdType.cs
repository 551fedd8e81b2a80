namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad formats to request.
    /// </summary>
    public enum NativeAdType
    {
      // A native ad constructed of just assets defined on the template at build time.  
      // The layout of the ad is dynamic and defined by the templateId.
      CustomTemplate
    }
}
