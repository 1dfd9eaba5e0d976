/*
 * Ad loader contract: LoadAd starts a request, and the result is reported through the failure and
 * custom-template-loaded events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
