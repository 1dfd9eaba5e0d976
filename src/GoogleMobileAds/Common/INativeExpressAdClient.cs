/*
 * Native express ad view contract, shaped like the banner one: create the view at a preset
 * AdPosition or at x, y coordinates, load it with an AdRequest, then show, hide or destroy it,
 * with events for loaded, failed, opening, closed and leaving the application.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
