/*
 * Starts the SDK wrappers through their InitSDK calls and raises SDK callbacks directly, then
 * checks manager state, events raised to listeners and the order of the logged lines.
 * LoggedInOrder searches for each expected line after the end of the line before it, so it proves
 * order as well as presence. Values put on shared SDK objects, such as an ab config key, are
 * removed again in finally blocks.
 */
using ByteDance.Union;
using LightGameSDK.Core;
using LightGameSDK.Push;
using UnityEngine;
using Xunit;

/// <summary>
/// The SDK's core start, real-name check and ads. The SDK singletons outlive a test and
/// gather listeners on each InitSDK, so each test starts them itself and reads only its own log.
/// </summary>
public class SdkTests : Scene
{
    MelravanMgr Mgr => Singleton<MelravanMgr>.Instance;

    void LoggedInOrder(params string[] lines)
    {
        var at = 0;
        foreach (var line in lines)
        {
            // For example, "a" then "b" in the log "ab": "a" is found at 0, the search resumes at
            // 1 and finds "b" there; if "b" came first, IndexOf would give -1 and the assertion
            // would fail.
            at = Log.IndexOf(line, at);
            Assert.True(at >= 0, "not logged in order: " + line + "\n" + Log);
            at += line.Length;
        }
    }

    [Fact]
    public void CoreStartReachesMelravanMgr()
    {
        MelravanInit.Instance.InitSDK();

        Assert.True(Mgr.IsInitSuccess);
        Assert.Null(Mgr.InitErrorMessage);
        LoggedInOrder("Init Success deviceID = ", "[Announcement] QueryCount", "allConfigJson --- {}", "AbConfig:defaultValue", "OaId --- ");
    }

    [Fact]
    public void AbChangeReadsKeyAndPushClickBringsLaunchActivity()
    {
        MelravanInit.Instance.InitSDK();
        try
        {
            // The key is set before the change is raised so that reading it gives "blue", and it
            // is removed in finally because the core instance outlives the test.
            LightGameCore.Instance.abConfig["key"] = "blue";
            LightGameCore.Instance.onAbConfigValueChanged.Invoke(true, "{\"key\":\"blue\"}");
        }
        finally
        {
            LightGameCore.Instance.abConfig.Remove("key");
        }
        MelravanInit.Instance.OnPushMessageClick(new AndroidPushMessageArgs { title = "gift", msgId = "m1" });

        LoggedInOrder("abConfig --- {\"key\":\"blue\"}", "AbConfig:blue", "onNotificationClick : from = --title = gift", "launch activity brought to the front");
    }

    [Fact]
    public void RealNameCheckReachesItsEvent()
    {
        (bool adult, bool verified)? answer = null;
        // The listener is added before InitSDK, and the answer is already set when InitSDK
        // returns, so the device check result is raised during InitSDK.
        ORealName.Instance.onCheckDeviceRealNameSuccess.AddListener((a, v) => answer = (a, v));

        ORealName.Instance.InitSDK();

        Assert.Equal((false, false), answer);
        Assert.Contains("get device Verified onSuc isRealNameVerified:False---isAdult:False", Log);
    }

    [Fact]
    public void SdkRealNameResultsReachEventsWithNullRewardInfo()
    {
        var raised = "";
        ORealName.Instance.InitSDK();
        ORealName.Instance.onAntiAddictionCallback.AddListener(() => raised += "anti;");
        ORealName.Instance.onRealNameSuccess.AddListener((adult, info) => raised += adult + ":" + (info == null));

        LGAbsRealName.AntiAddictionCallback();
        LGAbsRealName.GlobalRealNameSuccessCallback(true, null);

        Assert.Equal("anti;True:True", raised);
        // A null reward info is logged as nothing, so the line ends right after "rewardInfo:".
        LoggedInOrder("防沉迷弹窗已自动弹出", "RealNameVerified onSuc isAdult:True--rewardInfo:\n");
    }

    [Fact]
    public void RewardAdLoadedShownAndVerifiedReachesHotSide()
    {
        var ad = ORewardVideo.Instance;
        ad.rewardName = "gold";
        ad.rewardAmount = 5;
        ad.mediaExtraKey = "k";
        ad.mediaExtra = "x";
        ad.isPopDownLoadWindow = true;
        ad.customRitScenes = "shop";
        // The log maps these arguments to the Android id, iOS id, user id, size, orientation and
        // the download-window flag.
        ad.InitSDK("ra", "ri", "u2", new Vector2Int(720, 1280), 2);

        ad.ShowAdWithSenseInfo();
        Assert.True(ad.IsReady());
        ad.ShowAd();

        // The ad is ready after ShowAdWithSenseInfo and no longer ready after ShowAd.
        Assert.False(ad.IsReady());
        // The verify line carries the amount 5 and the name gold set above.
        LoggedInOrder("LoadRewardAd android_AdId=ra, ios_AdId=ri, userID=u2, size=720x1280, orientation=2, isPopDownLoadWindow=True, rewardName=gold, rewardAmount=5, mediaExtraKey=k, mediaExtra=x",
            "Hot ORewardVideo.HotonRewardAdLoaded", "Hot ORewardVideo.HotonRewardAdCached",
            "Hot ORewardVideo.HotonAdShow", "Hot ORewardVideo.HotonVideoComplete",
            "Hot ORewardVideo.HotonRewardAdVerify True 5 gold", "Hot ORewardVideo.HotonAdClose");
    }

    [Fact]
    public void FullScreenAdLoadedAndShownReachesHotSide()
    {
        var ad = OFullScreenVideo.Instance;
        ad.InitSDK("fa", "fi", "u1", new Vector2Int(1080, 1920), 1);

        ad.ShowAd(true);
        Assert.True(ad.IsReady());
        // Passing a scene name shows the ad under CUSTOMIZE_SCENES with that name, and afterwards
        // the ad is no longer ready.
        ad.ShowAdWithSenseInfo(false, "shop");

        Assert.False(ad.IsReady());
        LoggedInOrder("LoadFullScreenAd android_AdId=fa, ios_AdId=fi, userID=u1, size=1080x1920, orientation=1, isPopDownLoadWindow=True",
            "Hot OFullScreenVideo.HotonFullScreenVideoAdLoaded", "Hot OFullScreenVideo.HotonFullScreenVideoAdCached",
            "ShowFullScreenAd scene=CUSTOMIZE_SCENES shop",
            "Hot OFullScreenVideo.HotonAdShow", "Hot OFullScreenVideo.HotonVideoComplete", "Hot OFullScreenVideo.HotonAdClose");
    }

    [Fact]
    public void FailuresReachMgrEventsAndHotSide()
    {
        MelravanInit.Instance.InitSDK();
        // A failure raised after a successful start turns IsInitSuccess false and keeps its code
        // and message.
        LightGameCore.Instance.onInitFail.Invoke(1001, "no network");
        Assert.False(Mgr.IsInitSuccess);
        Assert.Equal((1001, "no network"), (Mgr.InitErrorCode, Mgr.InitErrorMessage));

        (int, string)? failed = null;
        ORealName.Instance.InitSDK();
        ORealName.Instance.onRealNameFail.AddListener((c, m) => failed = (c, m));
        LGAbsRealName.GlobalRealNameFailCallback(-2, "cancelled");
        Assert.Equal((-2, "cancelled"), failed);

        // An empty Android id makes the load fail with code 40004, which reaches the hot side, so
        // neither ad becomes ready.
        OFullScreenVideo.Instance.InitSDK("", "fi", "u1", new Vector2Int(1080, 1920), 1);
        OFullScreenVideo.Instance.ShowAd(false);
        ORewardVideo.Instance.InitSDK("", "ri", "u2", new Vector2Int(1080, 1920), 1);
        ORewardVideo.Instance.ShowAd();
        Assert.False(OFullScreenVideo.Instance.IsReady() || ORewardVideo.Instance.IsReady());

        LoggedInOrder("Init Fail errCode = 1001, errMessage = no network", "RealNameVerified OnFail:-2,errMsg:cancelled",
            "Hot OFullScreenVideo.HotonLoadError 40004 android_AdId is empty", "Hot ORewardVideo.HotonLoadError 40004 android_AdId is empty");
    }
}
