// Stand-in for the Chartboost ad service (ChartboostSDK), with no network: a rewarded video is
// "cached" on request and "shown" on demand. As with the service, every callback arrives on a
// later frame, never inside the call that caused it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    // Named by the failure callbacks, which the stand-in never raises.
    public enum CBImpressionError
    {
    }

    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        /// <summary>
        /// The reward is fixed here; the service passes the reward amount configured for the app.
        /// </summary>
        const int Reward = 10;

        static HashSet<CBLocation> cached = new HashSet<CBLocation>();
        static bool autoCache;

        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;
        public static event Action<CBLocation, CBClickError> didFailToRecordClick;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;
        public static event Action didPauseClickForConfirmation;
        public static event Action<CBLocation> willDisplayVideo;

        static void Later(Action callback)
        {
            Engine.nextFrame.Add(callback);
        }

        public static void CreateWithAppId(string appId, string appSignature)
        {
            // Initialisation always succeeds here and the credentials are ignored, whereas the
            // service can report false.
            Later(() => didInitialize?.Invoke(true));
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            autoCache = autoCacheAds;
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            // The video counts as cached at once, so hasRewardedVideo is true before
            // didCacheRewardedVideo arrives; the service reports true only after the download.
            cached.Add(location);
            Later(() => didCacheRewardedVideo?.Invoke(location));
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return cached.Contains(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Later(() =>
            {
                if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))
                {
                    return;
                }
                cached.Remove(location);
                didDisplayRewardedVideo?.Invoke(location);
                didCompleteRewardedVideo?.Invoke(location, Reward);
                didCloseRewardedVideo?.Invoke(location);
                didDismissRewardedVideo?.Invoke(location);
                if (autoCache)
                {
                    cacheRewardedVideo(location);
                }
            });
        }
    }
}
