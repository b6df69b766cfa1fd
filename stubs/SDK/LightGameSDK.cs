// Stand-in for the analytics and push side of the ad / real-name / analytics SDK (not the SDK):
// the core's start, its A/B config and OAID, push, logging and JSON. There is no server: the core
// makes its own ids, holds an A/B config that starts empty, and reports a failure, an A/B change or
// a push message only when a caller raises the event as the SDK would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace LightGameSDK.Core
{
    public class InitSuccessArgs
    {
        public string DeviceID;
        public string InstallID;
        public string SsID;
        public string UserUniqueID;
    }

    public class LightGameCore
    {
        public static LightGameCore Instance { get; } = new LightGameCore();

        public UnityEvent<InitSuccessArgs> onInitSuccess = new UnityEvent<InitSuccessArgs>();
        public UnityEvent<int, string> onInitFail = new UnityEvent<int, string>();
        public UnityEvent<bool, Dictionary<string, object>> onAbTestFinish = new UnityEvent<bool, Dictionary<string, object>>();
        public UnityEvent<bool, string> onAbConfigValueChanged = new UnityEvent<bool, string>();
        public UnityEvent<string> onOaIdChanged = new UnityEvent<string>();

        /// <summary>
        /// The A/B config values by key.
        /// </summary>
        internal readonly Dictionary<string, object> abConfig = new Dictionary<string, object>();

        /// <summary>
        /// Starts the core: reports success with the ids it makes, then the A/B result, then the OAID.
        /// </summary>
        public void Awake()
        {
            onInitSuccess.Invoke(new InitSuccessArgs
            {
                DeviceID = NewId(),
                InstallID = NewId(),
                SsID = NewId(),
                UserUniqueID = NewId(),
            });
            onAbTestFinish.Invoke(abConfig.Count > 0, abConfig);
            onOaIdChanged.Invoke(NewId());
        }

        static string NewId() => Guid.NewGuid().ToString("N");
    }

    public class AppLogService
    {
        public T GetAbConfig<T>(string key, T defaultValue) =>
            LightGameCore.Instance.abConfig.TryGetValue(key, out var value) && value is T t ? t : defaultValue;
    }

    public static class LGSDKCore
    {
        public static AppLogService AppLogService { get; } = new AppLogService();
    }

    public static class Log
    {
        public static void D(string message) => Debug.Log("[LightGameSDK] " + message);
    }

    public static class Json
    {
        public static string Serialize(object obj) => System.Text.Json.JsonSerializer.Serialize(obj);
    }
}

namespace LightGameSDK.Push
{
    public class AndroidPushMessageArgs
    {
        public string from;
        public string title;
        public string text;
        public string imgUrl;
        public string openUrl;
        public string msgId;
    }

    public class PushService
    {
        /// <summary>
        /// Brings the game's launch activity to the front.
        /// </summary>
        public void Android_StartLaunchActivity() => Debug.Log("[LightGameSDK] launch activity brought to the front");
    }

    public static class LGSDKPush
    {
        public static PushService PushService { get; } = new PushService();
    }
}

namespace LightGameSDK.Ad
{
    public enum ORIENTATION
    {
        PORTRAIT = 1,
        LANDSCAPE = 2,
    }
}
