/*
 * Wraps one rewarded video ad from the SDK's mediation service and forwards each of its events to
 * a hot-update script method. InitSDK stores the slot IDs, user, size and orientation, creates the
 * ad, routes every SDK callback through a local on... method and then resolves the script methods
 * by name. LoadAd builds a request from those fields plus the reward and pass-through fields,
 * which InitSDK does not set. ShowAd and ShowAdWithSenseInfo show a ready ad and otherwise start a
 * load; OnDestroy disposes the ad.
 */
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using LightGameSDK.Ad;
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 穿山甲激励视频广告
/// </summary>
class ORewardVideo : Singleton<ORewardVideo>
{

    [Header("请求广告尺寸")]
    public Vector2Int expectedImageSize = new Vector2Int(1080, 1920);

    [Header("android 广告位ID,Android 平台必填")]
    public string androidAdId;

    [Header("iOS 广告位ID,iOS 平台必填")]
    public string iOSAdId;

    [Header("横屏/竖屏")]
    public ORIENTATION orientation = ORIENTATION.PORTRAIT;

    [Header("用户ID 或者设备ID 唯一标识用户 * 必传参数")]
    public string userID;


    /// <summary>
    /// Created in InitSDK; ShowAd returns early while it is null.
    /// </summary>
    ByteDance.Union.LGAbsRewardVideoAd _rewardVideoAd;
    #region HOT
    /// <summary>
    /// Handed to Invoke before any callback values, in the same way for every event.
    /// </summary>
    readonly object[] _param0 = new object[] { };

    #region HOT METHOD INFO
    IMethod HotonSkippedVideo;
    IMethod HotonRewardAdLoaded;
    IMethod HotonRewardAdCached;
    IMethod HotonLoadError;
    IMethod HotonAdShow;
    IMethod HotonAdClose;
    /// <summary>
    /// Resolved with a parameter count of three, for the bool, float and string that the SDK's
    /// verify callback reports.
    /// </summary>
    IMethod HotonRewardAdVerify;
    IMethod HotonVideoError;
    IMethod HotonVideoComplete;
    IMethod HotonAdClick;

    IMethod HotonShowFail;
    #endregion
    #endregion
    internal void InitSDK(string _androidAdId, string _iOSAdId, string _userID, Vector2Int _size, int _orientation)
    {

        androidAdId = _androidAdId;
        iOSAdId = _iOSAdId;
        userID = _userID;
        expectedImageSize = _size;
        orientation = (ORIENTATION)_orientation;



        _rewardVideoAd = ByteDance.Union.LGSDKAd.MediationAdService.CreateRewardVideoAd();

        _rewardVideoAd.OnAdVideoDidSkip = () =>
        {
            onSkippedVideo();
        };

        _rewardVideoAd.OnRewardAdLoaded = () =>
        {
            onRewardAdLoaded();
        };

        _rewardVideoAd.OnRewardAdCached = () =>
        {
            onRewardAdCached();
        };

        _rewardVideoAd.OnLoadError = (i, s) =>
        {
            onLoadError(i, s);
        };

        _rewardVideoAd.OnAdShow_Interaction = () =>
        {
            onAdShow();
        };

        _rewardVideoAd.OnAdClose_Interaction = () =>
        {
            onAdClose();
        };

        // Forwards the SDK's three verify values in order; onRewardAdVerify passes them after
        // _param0 to the script method.
        _rewardVideoAd.OnRewardAdVerify_Interaction = (b, f, arg3) =>
        {
            onRewardAdVerify(b, f, arg3);
        };

        _rewardVideoAd.OnVideoError_Interaction = () =>
        {
            onVideoError();
        };

        _rewardVideoAd.OnVideoComplete_Interaction = () =>
        {
            onVideoComplete();
        };

        _rewardVideoAd.OnAdClick_Interaction = () =>
        {
            onAdClick();
        };
        _rewardVideoAd.OnAdShowFail_Interaction = (code, message) =>
        {
            onShowFail(code, message);
        };

        // Runs last, so the method fields stay null until the type lookup and all eleven GetMethod
        // calls finish.
        Hot();

    }


    void Hot()
    {
        // Expects the hot-update domain to hold a type named "ORewardVideo"; the dictionary
        // indexer throws if it is missing.
        IType D = InitJEngine.Appdomain.LoadedTypes["ORewardVideo"];
        HotonSkippedVideo = D.GetMethod("HotonSkippedVideo", 0);
        HotonRewardAdLoaded = D.GetMethod("HotonRewardAdLoaded", 0);
        HotonRewardAdCached = D.GetMethod("HotonRewardAdCached", 0);
        HotonLoadError = D.GetMethod("HotonLoadError", 2);
        HotonAdShow = D.GetMethod("HotonAdShow", 0);
        HotonAdClose = D.GetMethod("HotonAdClose", 0);
        HotonRewardAdVerify = D.GetMethod("HotonRewardAdVerify", 3);
        HotonVideoError = D.GetMethod("HotonVideoError", 0);
        HotonVideoComplete = D.GetMethod("HotonVideoComplete", 0);
        HotonAdClick = D.GetMethod("HotonAdClick", 0);

        HotonShowFail = D.GetMethod("HotonShowFail", 2);
    }
    /// <summary>
    /// 加载激励视频
    /// </summary>
    internal void LoadAd()
    {
        var admob = new ByteDance.Union.LGRewardVideoAdRequestParams();
        admob.expectedImageSize = new ByteDance.Union.LGBaseAdRequestParams.ExpectedImageSize(expectedImageSize.x, expectedImageSize.y);
        admob.ios_AdId = iOSAdId;
        admob.android_AdId = androidAdId;
        admob.userID = userID;
        admob.videoPlayOrientation = (int)orientation;
        // Reward name, amount and the pass-through key and text come from their field values, not
        // from InitSDK, so they must be assigned before LoadAd.
        admob.rewardName = rewardName;
        admob.rewardAmount = rewardAmount;
        admob.mediaExtra = mediaExtra;
        admob.mediaExtraKey = mediaExtraKey;
        // The download-window flag is read from a field here, while the full-screen ad takes it
        // from the caller.
        admob.isPopDownLoadWindow = isPopDownLoadWindow;

        // The outcome comes back through OnRewardAdLoaded or OnLoadError and on to the matching
        // script methods.
        _rewardVideoAd.LoadRewardAd(admob);
    }

    //放弃跳过视频
    void onSkippedVideo()
    {
        InitJEngine.Appdomain.Invoke(HotonSkippedVideo, _param0);
    }
    //激励视频加载成功
    void onRewardAdLoaded()
    {
        InitJEngine.Appdomain.Invoke(HotonRewardAdLoaded, _param0);
    }
    //激励视频场景建立成功
    void onRewardAdCached()
    {
        InitJEngine.Appdomain.Invoke(HotonRewardAdCached, _param0);
    }
    void onLoadError(int i, string s)
    {
        InitJEngine.Appdomain.Invoke(HotonLoadError, _param0, i, s);


    }
    //激励视频展示
    void onAdShow()
    {
        InitJEngine.Appdomain.Invoke(HotonAdShow, _param0);
    }
    //激励视频关闭
    void onAdClose()
    {
        InitJEngine.Appdomain.Invoke(HotonAdClose, _param0);
    }
    void onRewardAdVerify(bool b, float f, string s)
    {

        InitJEngine.Appdomain.Invoke(HotonRewardAdVerify, _param0, b, f, s);
    }
    //激励视频错误
    void onVideoError()
    {
        InitJEngine.Appdomain.Invoke(HotonVideoError, _param0);

    }
    void onVideoComplete()
    {
        InitJEngine.Appdomain.Invoke(HotonVideoComplete, _param0);
    }
    //广告点击
    void onAdClick()
    {
        InitJEngine.Appdomain.Invoke(HotonAdClick, _param0);
    }
    //展示失败
    void onShowFail(int i, string s)
    {

        InitJEngine.Appdomain.Invoke(HotonShowFail, _param0,i,s);
    }

    //预留发送奖励
    [Header("奖励名称")]
    public string rewardName;

    /// <summary>
    /// This and the reward, pass-through and scene fields below are read by LoadAd or
    /// ShowAdWithSenseInfo only; InitSDK leaves them as declared.
    /// </summary>
    [Header("奖励数量")]
    public int rewardAmount;

    [Header("透传信息对应的Key")]
    public string mediaExtraKey;

    [Header("透传信息")]
    public string mediaExtra;

    [Header("广告展示场景,默认为自定义场景,ShowAdWithSenseInfo() 用到")]
    public ByteDance.Union.LGRitScenesType ritScenesType;

    [Header("自定义场景信息,ShowAdWithSenseInfo() 用到")]
    public string customRitScenes;

    [Header("是否弹出下载弹窗")]
    public bool isPopDownLoadWindow;

    /// <summary>
    /// 在广告场景下调用弹出激励视频
    /// </summary>
    internal void ShowAdWithSenseInfo()
    {
        // The scene type and custom scene text both come from fields, so a caller changes the
        // reported scene by setting them first.
        var showAdParams = new ByteDance.Union.LGShowAdParams()
        {
            CustomRitScenes = customRitScenes,
            RitScenesType = ritScenesType
        };
        if (_rewardVideoAd.IsReady())
        {
            _rewardVideoAd.ShowRewardAd(showAdParams);
        }
        else
        {
            // Not ready means this call only starts a load, e.g. a first call loads and a call
            // after the loaded event shows.
            LoadAd();

        }
    }

    /// <summary>
    /// 弹出激励视频
    /// </summary>
    internal void ShowAd()
    {
        // Returns without loading when InitSDK has not yet created the ad.
        if (_rewardVideoAd == null)
            return;
        if (_rewardVideoAd.IsReady())
        {
            _rewardVideoAd.ShowRewardAd();
        }
        else
        {
            LoadAd();

        }

    }
    internal bool IsReady()
    {
        return _rewardVideoAd.IsReady();
    }

    void OnDestroy()
    {
        // Releases the ad object that InitSDK created.
        _rewardVideoAd.Dispose();
    }


    [Serializable]
    public class IntStringUnityEvent : UnityEvent<int, string>
    {
    }
    [Serializable]
    public class BoolFloatStringUnityEvent : UnityEvent<bool, float, string>
    {
    }
}
