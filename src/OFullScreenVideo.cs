/*
 * Wraps one full-screen video ad from the SDK's mediation service and relays its events into
 * hot-update script code. InitSDK stores the slot IDs, user ID, size and orientation, creates the
 * ad, points each SDK callback at a local on... method and then resolves the matching script
 * methods by name. Each wired callback method only calls Invoke on the hot-update app domain with
 * its cached method. LoadAd builds a request from the stored fields. ShowAd and
 * ShowAdWithSenseInfo show a ready ad and otherwise start a load. InitSDK has to run before any
 * other call, since it creates the ad object.
 */
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using LightGameSDK.Ad;
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 穿山甲广告插件
/// </summary>
class OFullScreenVideo : Singleton<OFullScreenVideo>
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

    [Header("广告展示场景，默认为自定义场景,ShowAdWithSenseInfo() 用到")]
    public ByteDance.Union.LGRitScenesType ritScenesType;

    /// <summary>
    /// Created in InitSDK and used by every later call; it stays null until then.
    /// </summary>
    ByteDance.Union.LGAbsFullScreenVideoAd _fullScreenVideoAd;

    #region HOT
    /// <summary>
    /// Passed as the first argument to every Invoke below; the callbacks' own values, where they
    /// have any, follow it.
    /// </summary>
    readonly object[] _param0 = new object[] { };
    #region HOT METHOD INFO
    /// <summary>
    /// Filled by Hot() with methods of the script type named "OFullScreenVideo"; each field is
    /// invoked by the local callback for the same event.
    /// </summary>
    IMethod HotonSkippedVideo;
    IMethod HotonFullScreenVideoAdLoaded;
    IMethod HotonFullScreenVideoAdCached;
    IMethod HotonLoadError;
    IMethod HotonAdShow;
    IMethod HotonAdClose;
    IMethod HotonVideoError;
    IMethod HotonVideoComplete;
    IMethod HotonVideoAdClick;

    IMethod HotonShowFail;
    #endregion
    #endregion

    internal void InitSDK(string _androidAdId, string _iOSAdId, string _userID, Vector2Int _size, int _orientation)
    {
        androidAdId = _androidAdId;
        iOSAdId = _iOSAdId;
        userID = _userID;
        expectedImageSize = _size;
        // The int is cast straight to ORIENTATION, and LoadAd casts it back to int, so the request
        // carries the same number given here.
        orientation = (ORIENTATION)_orientation;


        _fullScreenVideoAd = ByteDance.Union.LGSDKAd.MediationAdService.CreateFullScreenVideoAd();


        // Each SDK callback is wrapped in a lambda that calls a local method; assignment replaces
        // whatever handler the ad held before.
        _fullScreenVideoAd.OnVideoError_Interaction = () =>
        {
            onVideoError();
        };
        //广告加载成功
        _fullScreenVideoAd.OnFullScreenVideoAdLoaded = () =>
        {
            onFullScreenVideoAdLoaded();
        };
        //广告加载失败
        _fullScreenVideoAd.OnLoadError = (i, s) =>
        {
            onLoadError(i,s);
        };
        //视频素材建立成功
        _fullScreenVideoAd.OnFullScreenVideoAdCached = () =>
        {
            onFullScreenVideoAdCached();
        };
        //广告展示
        _fullScreenVideoAd.OnAdShow_Interaction = () =>
        {
            onAdShow();
        };
        _fullScreenVideoAd.OnVideoAdClick_Interaction = () =>
        {
            onVideoAdClick();
        };
        //广告关闭
        _fullScreenVideoAd.OnAdClose_Interaction = () =>
        {
            onAdClose();
        };
        _fullScreenVideoAd.OnVideoComplete_Interaction = () =>
        {
            onVideoComplete();
        };
        _fullScreenVideoAd.OnSkippedVideo_Interaction = () =>
        {
            onSkippedVideo();
        };
        //广告播放失败
        _fullScreenVideoAd.OnAdShowFail_Interaction = (code, message) =>
        {
            onShowFail(code, message);
        };

        // Resolves the script methods last; until it returns, the cached method fields are still
        // null.
        Hot();
    }


    void Hot()
    {
        // The lookup expects the hot-update domain to have already loaded a type named
        // "OFullScreenVideo"; the dictionary indexer throws otherwise.
        IType D = InitJEngine.Appdomain.LoadedTypes["OFullScreenVideo"];
        HotonSkippedVideo = D.GetMethod("HotonSkippedVideo", 0);
        HotonFullScreenVideoAdLoaded = D.GetMethod("HotonFullScreenVideoAdLoaded", 0);
        HotonFullScreenVideoAdCached = D.GetMethod("HotonFullScreenVideoAdCached", 0);
        // The second argument is the parameter count, so this picks the two-parameter method that
        // receives the error code and message.
        HotonLoadError = D.GetMethod("HotonLoadError", 2);
        HotonAdShow = D.GetMethod("HotonAdShow", 0);
        HotonAdClose = D.GetMethod("HotonAdClose", 0);
        HotonVideoError = D.GetMethod("HotonVideoError", 0);
        HotonVideoComplete = D.GetMethod("HotonVideoComplete", 0);
        HotonVideoAdClick = D.GetMethod("HotonVideoAdClick", 0);

        HotonShowFail = D.GetMethod("HotonShowFail", 2);
    }

    void onVideoWillPresentFullScreenModal()
    {
       
    }

    //全屏视频错误
    void onVideoError()
    {

        InitJEngine.Appdomain.Invoke(HotonVideoError, _param0);
    }
    //全屏视频加载成功
    void onFullScreenVideoAdLoaded()
    {
        InitJEngine.Appdomain.Invoke(HotonFullScreenVideoAdLoaded, _param0);
    }
    //全屏视频建立成功
    void onFullScreenVideoAdCached()
    {
        InitJEngine.Appdomain.Invoke(HotonFullScreenVideoAdCached, _param0);
    }
    void onLoadError(int i, string s)
    {
        // Passes the SDK's error code and text after _param0, matching the two-parameter lookup in
        // Hot().
        InitJEngine.Appdomain.Invoke(HotonLoadError, _param0, i, s);
    }
    //全屏视频展示
    void onAdShow()
    {
        InitJEngine.Appdomain.Invoke(HotonAdShow, _param0);
    }
    void onVideoAdClick()
    {
        InitJEngine.Appdomain.Invoke(HotonVideoAdClick, _param0);
    }
    //全屏视频关闭
    void onAdClose()
    {
        InitJEngine.Appdomain.Invoke(HotonAdClose, _param0);
    }
    void onVideoComplete()
    {
        InitJEngine.Appdomain.Invoke(HotonVideoComplete, _param0);
    }
    //跳过视频
    void onSkippedVideo()
    {
        InitJEngine.Appdomain.Invoke(HotonSkippedVideo, _param0);
    }
    //展示失败
    void onShowFail(int i, string s)
    {

        InitJEngine.Appdomain.Invoke(HotonShowFail, _param0,i,s);
    }


    /// <summary>
    /// 加载广告
    /// </summary>
    internal void LoadAd(bool _isPopDownLoadWindow)
    {
        var admob = new ByteDance.Union.LGFullScreenVideoAdRequestParams();
        // Copies the stored Vector2Int into the SDK's size type, e.g. the default 1080 by 1920
        // unless InitSDK replaced it.
        admob.expectedImageSize = new ByteDance.Union.LGBaseAdRequestParams.ExpectedImageSize(expectedImageSize.x, expectedImageSize.y);
        admob.ios_AdId = iOSAdId;
        admob.android_AdId = androidAdId;
        admob.userID = userID;
        admob.videoPlayOrientation = (int)orientation;
        admob.isPopDownLoadWindow = _isPopDownLoadWindow;

        // The outcome arrives through OnFullScreenVideoAdLoaded or OnLoadError, which forward to
        // the script methods.
        _fullScreenVideoAd.LoadFullScreenAd(admob);
    }

    /// <summary>
    /// 展示广告
    /// </summary>
    internal void ShowAd(bool _isPopDownLoadWindow)
    {
        // When nothing is loaded yet, this call only starts a load: a first ShowAd loads, and a
        // later ShowAd after the loaded callback shows.
        if (_fullScreenVideoAd.IsReady())
        {
            _fullScreenVideoAd.ShowFullScreenAd();
        }
        else
        {
            LoadAd(_isPopDownLoadWindow);
        }

    }


    internal bool IsReady()
    {
        return _fullScreenVideoAd.IsReady();

    }

    /// <summary>
    /// 展示广告时 传入全屏视频的用户场景信息
    /// </summary>
    internal void ShowAdWithSenseInfo(bool _isPopDownLoadWindow, string _customRitScenes)
    {
        // ritScenesType is not set in InitSDK, so it keeps its declared or inspector value; only
        // the custom scene text comes from the caller.
        var showAdParams = new ByteDance.Union.LGShowAdParams()
        {
            CustomRitScenes = _customRitScenes,
            RitScenesType = ritScenesType
        };
        if (_fullScreenVideoAd.IsReady())
        {
            _fullScreenVideoAd.ShowFullScreenAd(showAdParams);
        }
        else
        {
            LoadAd(_isPopDownLoadWindow);
        }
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
