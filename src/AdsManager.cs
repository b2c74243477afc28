/*
 * Shows rewarded video ads, preferring Unity Ads and falling back to Chartboost, and records every
 * Chartboost callback in the on-device log. Start brings up both SDKs and asks Chartboost to cache
 * a rewarded video at the default location. OnEnable and OnDisable attach and detach the same set
 * of handlers. Callers go through ShowRewVideo, which picks the network that has an ad ready. A
 * finished Unity video reaches EarnMoney, while Chartboost results are logged through
 * AndroidLog.Instance.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake, so other scripts reach this component without a scene lookup; if
    /// several copies exist, the last one to wake wins.
    /// </summary>
    public static AdsManager Instance;
    public string str = "str";

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    /// <summary>
    /// Unity Ads placement id, used both for the readiness checks and for Show, so the two always
    /// refer to the same placement.
    /// </summary>
    string rewardedVideo = "rewardedVideo";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Unity Ads starts fetching ads here, so IsReady can stay false for a while after launch
        // and calls in that window fall through to Chartboost.
        Advertisement.Initialize(gameId);

        Chartboost.CreateWithAppId("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
        Chartboost.setAutoCacheAds(true);
        // Caching at startup, on top of auto-caching, gives Chartboost a video to offer on the
        // first fallback.
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so disabling and re-enabling the object
        // never subscribes a handler twice.
        Chartboost.didInitialize += didInitialize;
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;

        Chartboost.didFailToRecordClick += didFailToRecordClick;

        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;
    }

    // Remove event handlers
    void OnDisable()
    {
        // Mirrors OnEnable one for one, so the static Chartboost events keep no reference to a
        // disabled component.
        Chartboost.didInitialize -= didInitialize;
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.didClickInterstitial -= didClickInterstitial;
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

        Chartboost.didFailToRecordClick -= didFailToRecordClick;

        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;

        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;
    }

    /// <summary>
    /// Example: Unity placement not ready and Chartboost has a cached video, so Chartboost plays
    /// it; if neither has one, nothing plays and Chartboost is asked to cache.
    /// </summary>
    public void ShowRewVideo()
    {
        if (Advertisement.IsReady(rewardedVideo))
        {
            OpenUnityRewVideo();
        }
        else
        {
            OpenChbVideo();
        }
    }

    public void OpenUnityRewVideo()
    {
        // EarnMoney receives the outcome of this one Unity show, whether finished, skipped or
        // failed.
        var options = new ShowOptions {  resultCallback = EarnMoney };
        // Checked again because this method is public and can be called directly, without going
        // through ShowRewVideo.
        if (Advertisement.IsReady(rewardedVideo))
        {
            Advertisement.Show(rewardedVideo, options);
        }
    }

    public void OpenChbVideo()
    {
        // Chartboost can only show a video it has already cached at that location.
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else
        {
            // This call shows nothing; the cache request only lets a later call find a video
            // ready.
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
    }

    private void EarnMoney(ShowResult result)
    {
        // Skipped and Failed results fall through with no effect.
        if (result == ShowResult.Finished)
        {
            print("EARN MONEY");
        }
    }


    void didInitialize(bool status)
    {
        // Every Chartboost handler writes through AndroidLog.Instance, so an AndroidLog component
        // must have run Awake before any callback fires.
        AndroidLog.Instance.LogComment(string.Format("didInitialize: {0}", status));
    }

    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        AndroidLog.Instance.LogComment(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));

    }

    void didDismissInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didDismissInterstitial: " + location);

    }

    void didCloseInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didCloseInterstitial: " + location);

    }

    void didClickInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didClickInterstitial: " + location);

    }

    void didCacheInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didCacheInterstitial: " + location);

    }

    bool shouldDisplayInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("shouldDisplayInterstitial @" + location + " : " + true);

        // Returning true lets Chartboost go ahead with each interstitial it asks about.
        return true;
    }

    void didDisplayInterstitial(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didDisplayInterstitial: " + location);

    }

    void didFailToRecordClick(CBLocation location, CBClickError error)
    {
        AndroidLog.Instance.LogComment(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));

    }

    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
    {
        AndroidLog.Instance.LogComment(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didDismissRewardedVideo: " + location);

    }

    void didCloseRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didCloseRewardedVideo: " + location);

    }

    void didClickRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didClickRewardedVideo: " + location);

    }

    void didCacheRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didCacheRewardedVideo: " + location);
    }

    bool shouldDisplayRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("shouldDisplayRewardedVideo @" + location + " : " + true);

        // Returning true lets every rewarded video proceed once it is requested.
        return true;
    }

    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        // The reward amount from Chartboost is written to the log, and this handler does nothing
        // else with it.
        AndroidLog.Instance.LogComment(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));

    }

    void didDisplayRewardedVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("didDisplayRewardedVideo: " + location);
    }

    /// <summary>
    /// Has no body; it is attached and detached like the other handlers, but a click confirmation
    /// pause causes no action here.
    /// </summary>
    void didPauseClickForConfirmation()
    {
    }

    void willDisplayVideo(CBLocation location)
    {
        AndroidLog.Instance.LogComment("willDisplayVideo: " + location);

    }
}
