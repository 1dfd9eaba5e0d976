/*
 * Access to a loaded custom native template ad: read its template id, asset names, and text or
 * image bytes by key, and report clicks and impressions back.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
