/*
 * Declares two native ad client interfaces. One reads a loaded custom template ad's assets by key
 * and records clicks and impressions. The other loads from an AdRequest and reports success with
 * CustomNativeEventArgs or failure with AdFailedToLoadEventArgs.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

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

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    }
}
