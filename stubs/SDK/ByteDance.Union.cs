// Stand-in for the ad and real-name side of the ad / real-name / analytics SDK (not the SDK). It
// plays the SDK's Android side with no ad server: a request with an Android ad id loads (Loaded,
// then Cached) and is ready; one without fails to load. Showing a ready ad reports show, complete
// (a reward video also verify, with the request's reward) and close, and it is ready no more. The
// device check answers that the device is not verified; the global real-name callbacks belong to
// the SDK's own dialog, which this stand-in lacks, so only a caller acting as the SDK calls them.
using System;
using UnityEngine;

namespace ByteDance.Union
{
    public class LGRealNameRewardInfo
    {
    }

    public abstract class LGAbsRealName
    {
        public static Action AntiAddictionCallback;
        public static Action<bool, LGRealNameRewardInfo> GlobalRealNameSuccessCallback;
        public static Action<int, string> GlobalRealNameFailCallback;

        public abstract void CheckDeviceRealName(Action<bool, bool> onSuccess, Action<int, string> onFail);
    }

    public class LGAndroidRealName : LGAbsRealName
    {
        /// <summary>
        /// Answers the device's state: not adult, not verified.
        /// </summary>
        public override void CheckDeviceRealName(Action<bool, bool> onSuccess, Action<int, string> onFail) => onSuccess(false, false);
    }

    public enum LGRitScenesType
    {
        CUSTOMIZE_SCENES = 0,
    }

    public class LGShowAdParams
    {
        public string CustomRitScenes;
        public LGRitScenesType RitScenesType;
    }

    public class LGBaseAdRequestParams
    {
        public class ExpectedImageSize
        {
            public readonly int width;
            public readonly int height;

            public ExpectedImageSize(int width, int height)
            {
                this.width = width;
                this.height = height;
            }
        }

        public ExpectedImageSize expectedImageSize;
        public string ios_AdId;
        public string android_AdId;
        public string userID;
        public int videoPlayOrientation;
        public bool isPopDownLoadWindow;

        public override string ToString() =>
            $"android_AdId={android_AdId}, ios_AdId={ios_AdId}, userID={userID}, size={expectedImageSize?.width}x{expectedImageSize?.height}, orientation={videoPlayOrientation}, isPopDownLoadWindow={isPopDownLoadWindow}";
    }

    public class LGFullScreenVideoAdRequestParams : LGBaseAdRequestParams
    {
    }

    public class LGRewardVideoAdRequestParams : LGBaseAdRequestParams
    {
        public string rewardName;
        public int rewardAmount;
        public string mediaExtra;
        public string mediaExtraKey;

        public override string ToString() =>
            base.ToString() + $", rewardName={rewardName}, rewardAmount={rewardAmount}, mediaExtraKey={mediaExtraKey}, mediaExtra={mediaExtra}";
    }

    /// <summary>
    /// The error code of a request without an Android ad id, and of showing an ad that is not ready.
    /// </summary>
    static class LGAdError
    {
        internal const int NoAdId = 40004;
        internal const int NotReady = 40005;
    }

    public class LGAbsFullScreenVideoAd
    {
        bool ready;

        public Action OnFullScreenVideoAdLoaded;
        public Action OnFullScreenVideoAdCached;
        public Action<int, string> OnLoadError;
        public Action OnAdShow_Interaction;
        public Action OnVideoAdClick_Interaction;
        public Action OnAdClose_Interaction;
        public Action OnVideoComplete_Interaction;
        public Action OnSkippedVideo_Interaction;
        public Action OnVideoError_Interaction;
        public Action<int, string> OnAdShowFail_Interaction;

        public void LoadFullScreenAd(LGFullScreenVideoAdRequestParams request)
        {
            Debug.Log("[Ad] LoadFullScreenAd " + request);
            if (string.IsNullOrEmpty(request.android_AdId))
            {
                ready = false;
                OnLoadError?.Invoke(LGAdError.NoAdId, "android_AdId is empty");
                return;
            }
            ready = true;
            OnFullScreenVideoAdLoaded?.Invoke();
            OnFullScreenVideoAdCached?.Invoke();
        }

        public bool IsReady() => ready;

        public void ShowFullScreenAd() => ShowFullScreenAd(new LGShowAdParams());

        public void ShowFullScreenAd(LGShowAdParams showAdParams)
        {
            if (!ready)
            {
                OnAdShowFail_Interaction?.Invoke(LGAdError.NotReady, "ad not ready");
                return;
            }
            ready = false;
            Debug.Log($"[Ad] ShowFullScreenAd scene={showAdParams.RitScenesType} {showAdParams.CustomRitScenes}");
            OnAdShow_Interaction?.Invoke();
            OnVideoComplete_Interaction?.Invoke();
            OnAdClose_Interaction?.Invoke();
        }
    }

    public class LGAbsRewardVideoAd
    {
        LGRewardVideoAdRequestParams loaded;

        public Action OnRewardAdLoaded;
        public Action OnRewardAdCached;
        public Action<int, string> OnLoadError;
        public Action OnAdShow_Interaction;
        public Action OnAdClick_Interaction;
        public Action OnAdClose_Interaction;
        public Action OnVideoComplete_Interaction;
        public Action OnAdVideoDidSkip;
        public Action OnVideoError_Interaction;
        public Action<bool, float, string> OnRewardAdVerify_Interaction;
        public Action<int, string> OnAdShowFail_Interaction;

        public void LoadRewardAd(LGRewardVideoAdRequestParams request)
        {
            Debug.Log("[Ad] LoadRewardAd " + request);
            loaded = null;
            if (string.IsNullOrEmpty(request.android_AdId))
            {
                OnLoadError?.Invoke(LGAdError.NoAdId, "android_AdId is empty");
                return;
            }
            loaded = request;
            OnRewardAdLoaded?.Invoke();
            OnRewardAdCached?.Invoke();
        }

        public bool IsReady() => loaded != null;

        public void ShowRewardAd() => ShowRewardAd(new LGShowAdParams());

        public void ShowRewardAd(LGShowAdParams showAdParams)
        {
            var request = loaded;
            if (request == null)
            {
                OnAdShowFail_Interaction?.Invoke(LGAdError.NotReady, "ad not ready");
                return;
            }
            loaded = null;
            Debug.Log($"[Ad] ShowRewardAd scene={showAdParams.RitScenesType} {showAdParams.CustomRitScenes}");
            OnAdShow_Interaction?.Invoke();
            OnVideoComplete_Interaction?.Invoke();
            OnRewardAdVerify_Interaction?.Invoke(true, request.rewardAmount, request.rewardName);
            OnAdClose_Interaction?.Invoke();
        }

        public void Dispose() => loaded = null;
    }

    public class MediationAdService
    {
        public LGAbsFullScreenVideoAd CreateFullScreenVideoAd() => new LGAbsFullScreenVideoAd();

        public LGAbsRewardVideoAd CreateRewardVideoAd() => new LGAbsRewardVideoAd();
    }

    public static class LGSDKAd
    {
        public static MediationAdService MediationAdService { get; } = new MediationAdService();
    }
}

namespace ByteDance.Union.Announcement
{
    public class LGAnnouncementService
    {
        public static LGAnnouncementService Instance { get; } = new LGAnnouncementService();

        /// <summary>
        /// Queries the count of announcements; with no server there are none.
        /// </summary>
        public void QueryCount() => Debug.Log("[Announcement] QueryCount: 0");
    }
}
