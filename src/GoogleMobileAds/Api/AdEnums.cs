/*
 * Enums for the ad request gender and the native ad type; the latter has one value,
 * CustomTemplate.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
