/*
 * Creates the Android real-name object, routes the SDK's global anti-addiction and real-name
 * callbacks into public UnityEvents, and starts a device real-name check. Each event gets one
 * handler from this class that writes a log line; other code can add more listeners to the same
 * events. InitSDK must run before CheckDeviceRealName, since it creates the object that check
 * uses.
 */
using ByteDance.Union;
using UnityEngine;
using UnityEngine.Events;

public class ORealName : Singleton<ORealName>
{
    #region unity events

    public class IntStringUnityEvent : UnityEvent<int, string>
    {
    }
    public class BoolUnityEvent : UnityEvent<bool>
    {
    }
    public class BoolRealNameRewardUnityEvent : UnityEvent<bool, LGRealNameRewardInfo>
    {
    }
    public class BoolBoolUnityEvent : UnityEvent<bool,bool>
    {
    }
    #endregion

    /// <summary>
    /// Set in InitSDK; CheckDeviceRealName dereferences it, so it cannot be called earlier.
    /// </summary>
    ByteDance.Union.LGAbsRealName _realName;

    public void InitSDK()
    {

        _realName = new ByteDance.Union.LGAndroidRealName();

        // Calling InitSDK again adds every listener a second time, and each log line would then
        // appear twice.
        onAntiAddictionCallback.AddListener(AntiAddiction);

        onRealNameSuccess.AddListener(RealNameSuccess);

        onRealNameFail.AddListener(RealNameFail);

        onCheckDeviceRealNameSuccess.AddListener(OnCheckDeviceRealNameSuccess);

        onCheckDeviceRealNameFail.AddListener(OnCheckDeviceRealNameFail);

        // These SDK callbacks are static, so assignment replaces any handler set before; the
        // lambdas raise the instance events, so listeners on those events receive the results.
        ByteDance.Union.LGAbsRealName.AntiAddictionCallback = () =>
        {
            onAntiAddictionCallback?.Invoke();
        };

        ByteDance.Union.LGAbsRealName.GlobalRealNameSuccessCallback = (isAdult, rewardInfo) =>
        {
            onRealNameSuccess?.Invoke(isAdult, rewardInfo);
        };

        ByteDance.Union.LGAbsRealName.GlobalRealNameFailCallback = (i, s) =>
        {
            onRealNameFail?.Invoke(i, s);
        };

        CheckDeviceRealName();
    }

    /// <summary>
    /// 设备是否实名验证失败回调
    /// </summary>
    /// <param name="errorCode">错误码</param>
    /// <param name="errorMessage">错误信息</param>
    private void OnCheckDeviceRealNameFail(int errorCode, string errorMessage)
    {
        Debug.LogError("get device Verified info OnFail:" + errorCode + ",errMsg:" + errorMessage);
    }

    /// <summary>
    /// 设备是否实名验证回调
    /// </summary>
    /// <param name="isAdult">是否成年人</param>
    /// <param name="isRealNameVerified">是否实名认证</param>
    private void OnCheckDeviceRealNameSuccess(bool isAdult, bool isRealNameVerified)
    {
        Debug.LogError("get device Verified onSuc isRealNameVerified:" + isRealNameVerified.ToString() + "---isAdult:" + isAdult.ToString());
    }

    /// <summary>
    /// 设备的实名验证状态
    /// </summary>
    public void CheckDeviceRealName()
    {
        // The SDK reports through the two lambdas: success passes whether the user is an adult and
        // whether the device is verified, in that order; failure passes a code and message.
        _realName.CheckDeviceRealName((b, b1) =>
        {
            onCheckDeviceRealNameSuccess?.Invoke(b, b1);
        }, (i, s) =>
        {
            onCheckDeviceRealNameFail?.Invoke(i, s);
        });
    }


    /// <summary>
    /// 防沉迷弹窗回调
    /// </summary>
    public void AntiAddiction()
    {
        Debug.Log("防沉迷弹窗已自动弹出，游戏可关闭应用");
    }

    /// <summary>
    /// 实名认证成功回调
    /// </summary>
    /// <param name="isAdult">用户是否成年</param>
    public void RealNameSuccess(bool isAdult, LGRealNameRewardInfo rewardInfo)
    {
        Debug.LogError("RealNameVerified onSuc isAdult:" + isAdult.ToString() + "--rewardInfo:" + rewardInfo?.ToString());
    }

    /// <summary>
    /// 实名认证失败回调
    /// </summary>
    /// <param name="errorCode">错误码</param>
    /// <param name="errorMessage">错误信息</param>
    public void RealNameFail(int errorCode, string errorMessage)
    {
        Debug.LogError("RealNameVerified OnFail:" + errorCode + ",errMsg:" + errorMessage);
    }



    /// <summary>
    /// The events are built by field initializers, so they exist before InitSDK adds listeners; the
    /// ?. checks skip raising one that was later set to null.
    /// </summary>
    public UnityEvent onAntiAddictionCallback = new UnityEvent();
    public BoolRealNameRewardUnityEvent onRealNameSuccess = new BoolRealNameRewardUnityEvent();
    public IntStringUnityEvent onRealNameFail = new IntStringUnityEvent();
    public BoolBoolUnityEvent onCheckDeviceRealNameSuccess = new BoolBoolUnityEvent();
    public IntStringUnityEvent onCheckDeviceRealNameFail = new IntStringUnityEvent();
}
