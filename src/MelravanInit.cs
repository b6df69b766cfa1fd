/*
 * Hooks the core SDK's init, A/B test, A/B config and OAID events to handlers here, then wakes the
 * core. Success logs the device identifiers, queries the announcement count and notifies
 * MelravanMgr; failure passes its code and message on to it. The A/B and OAID handlers only read
 * and log values. The deeplink and push handlers also log, and a push click starts the launch
 * activity, but InitSDK does not register those three.
 */
using ByteDance.Union;
using ByteDance.Union.Announcement;
using LightGameSDK.Core;
using LightGameSDK.Push;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Connects SDK core startup, A/B config, OAID and push callbacks to logging and MelravanMgr.
/// </summary>
public class MelravanInit:Singleton<MelravanInit>
{
    /// <summary>
    /// 初始化SDK
    /// </summary>
    internal void InitSDK()
    {
        LightGameCore.Instance.onInitSuccess.AddListener(OnCoreInitSuccess);

        LightGameCore.Instance.onInitFail.AddListener(OnCoreInitFail);

        LightGameCore.Instance.onAbTestFinish.AddListener(OnAbTestFinish);

        LightGameCore.Instance.onAbConfigValueChanged.AddListener(OnAbConfigValueChanged);

        LightGameCore.Instance.onOaIdChanged.AddListener(OnOaIdCallback);


        // Called only after all five listeners are attached, so the handlers are in place by the
        // time the core is woken.
        LightGameCore.Instance.Awake();
    }

    /// <summary>
    /// 初始化成功回调
    /// </summary>
    /// <param name="lgInitSuccessInfo"></param>
    public void OnCoreInitSuccess(LightGameSDK.Core.InitSuccessArgs lgInitSuccessInfo)
    {   
        Log.D("Init Success deviceID = " + lgInitSuccessInfo.DeviceID + ",installID = "
            + lgInitSuccessInfo.InstallID + ",ssID = " + lgInitSuccessInfo.SsID + ", userUniqueID = "+lgInitSuccessInfo.UserUniqueID);
        //初始化公告
        LGAnnouncementService.Instance.QueryCount();
        // MelravanMgr learns the result only through InitSuccess or InitFail.
        Singleton<MelravanMgr>.Instance.InitSuccess();
    }

    /// <summary>
    /// 初始化失败回调
    /// </summary>
    public void OnCoreInitFail(int errorCode, string errorMessage)
    {
        Log.D($"Init Fail errCode = {errorCode}, errMessage = {errorMessage}");
        // The error code and message are passed through unchanged, so MelravanMgr sees exactly
        // what the core reported.
        Singleton<MelravanMgr>.Instance.InitFail(errorCode, errorMessage);
    }

    /// <summary>
    /// AB实验回调
    /// </summary>
    public void OnAbTestFinish(bool abTestEnabled, Dictionary<string, object> allConfig)
    {
        // Json.Serialize turns the whole config dictionary into one string, so its keys and values
        // appear in the log.
        string allConfigJson = Json.Serialize(allConfig);
        Log.D("allConfigJson --- " + allConfigJson);
        Log.D($"iOSAbTestFinishCallBack--- abTestEnable : {abTestEnabled} \n allConfig : {allConfig}");
        // Reads the A/B value stored under "key", with "defaultValue" as the fallback string.
        Debug.Log("AbConfig:" + LGSDKCore.AppLogService.GetAbConfig("key", "defaultValue"));
    }

    /// <summary>
    /// AB实验中配置值改变通知
    /// </summary>
    public void OnAbConfigValueChanged(bool changed, string abConfig)
    {
        Log.D("abConfig --- " + abConfig);
        Log.D($"AndroidAbTestFinishCallBack--- changed : {changed} \n abConfig : {abConfig}");
        // Reads the same key as OnAbTestFinish, so both A/B callbacks log the value under that one
        // key.
        Debug.Log("AbConfig:" + LGSDKCore.AppLogService.GetAbConfig("key", "defaultValue"));
    }

 
    /// <summary>
    /// OaIdCallback
    /// </summary>
    /// <param name="oaId"></param>
    public void OnOaIdCallback(string oaId)
    {
        Log.D("OaId --- " + oaId);
    }

    /// <summary>
    /// 长链接、refer打开回调
    /// </summary>
    /// <param name="message"></param>
    public void OnDeeplinkInnerCallback(string message)
    {
        Log.D("收到H5消息" + message);
    }

    /// <summary>
    /// 通知栏推送信息点击回调
    /// </summary>
    /// <param name="entity"></param>
    public void OnPushMessageClick(AndroidPushMessageArgs entity)
    {
        Log.D("LG_Push-onNotificationClick : from = " + entity.from + "--title = " + entity.title + "--text = " + entity.text + "--imgUrl = " + entity.imgUrl + "--uri = " + entity.openUrl + " --msgId = " + entity.msgId);
        // After logging the message fields, hands control to the push service to start the launch
        // activity.
        LGSDKPush.PushService.Android_StartLaunchActivity();
    }

    /// <summary>
    /// 焦点推送信息到达回调
    /// </summary>
    /// <param name="entity"></param>
    public void OnPushMessageReceived(AndroidPushMessageArgs entity)
    {
        Log.D("LG_Push-PushMessageArriveCallback : from = " + entity.from + "--title = " + entity.title + "--text = " + entity.text + "--imgUrl = " + entity.imgUrl + "--openUrl = " + entity.openUrl + "--msgId = " + entity.msgId);
    }
}
