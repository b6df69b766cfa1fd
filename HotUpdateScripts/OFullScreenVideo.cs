using UnityEngine;

/// <summary>
/// 热更项目接收全屏视频广告的回调
/// </summary>
public static class OFullScreenVideo
{
    public static void HotonSkippedVideo() => Debug.Log("Hot OFullScreenVideo.HotonSkippedVideo");

    public static void HotonFullScreenVideoAdLoaded() => Debug.Log("Hot OFullScreenVideo.HotonFullScreenVideoAdLoaded");

    public static void HotonFullScreenVideoAdCached() => Debug.Log("Hot OFullScreenVideo.HotonFullScreenVideoAdCached");

    public static void HotonLoadError(int code, string message) => Debug.Log("Hot OFullScreenVideo.HotonLoadError " + code + " " + message);

    public static void HotonAdShow() => Debug.Log("Hot OFullScreenVideo.HotonAdShow");

    public static void HotonAdClose() => Debug.Log("Hot OFullScreenVideo.HotonAdClose");

    public static void HotonVideoError() => Debug.Log("Hot OFullScreenVideo.HotonVideoError");

    public static void HotonVideoComplete() => Debug.Log("Hot OFullScreenVideo.HotonVideoComplete");

    public static void HotonVideoAdClick() => Debug.Log("Hot OFullScreenVideo.HotonVideoAdClick");

    public static void HotonShowFail(int code, string message) => Debug.Log("Hot OFullScreenVideo.HotonShowFail " + code + " " + message);
}
