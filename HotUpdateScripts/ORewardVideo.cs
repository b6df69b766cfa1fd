using UnityEngine;

/// <summary>
/// 热更项目接收激励视频广告的回调
/// </summary>
public static class ORewardVideo
{
    public static void HotonSkippedVideo() => Debug.Log("Hot ORewardVideo.HotonSkippedVideo");

    public static void HotonRewardAdLoaded() => Debug.Log("Hot ORewardVideo.HotonRewardAdLoaded");

    public static void HotonRewardAdCached() => Debug.Log("Hot ORewardVideo.HotonRewardAdCached");

    public static void HotonLoadError(int code, string message) => Debug.Log("Hot ORewardVideo.HotonLoadError " + code + " " + message);

    public static void HotonAdShow() => Debug.Log("Hot ORewardVideo.HotonAdShow");

    public static void HotonAdClose() => Debug.Log("Hot ORewardVideo.HotonAdClose");

    public static void HotonRewardAdVerify(bool verify, float amount, string name) => Debug.Log("Hot ORewardVideo.HotonRewardAdVerify " + verify + " " + amount + " " + name);

    public static void HotonVideoError() => Debug.Log("Hot ORewardVideo.HotonVideoError");

    public static void HotonVideoComplete() => Debug.Log("Hot ORewardVideo.HotonVideoComplete");

    public static void HotonAdClick() => Debug.Log("Hot ORewardVideo.HotonAdClick");

    public static void HotonShowFail(int code, string message) => Debug.Log("Hot ORewardVideo.HotonShowFail " + code + " " + message);
}
