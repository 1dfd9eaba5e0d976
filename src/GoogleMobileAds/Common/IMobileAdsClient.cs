/*
 * Initialises the ads SDK with an application id.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);   
    }
}
