/*
 * Bridges Unity lifecycle callbacks into the hot-update HotTimeBehaviour type run by ILRuntime.
 * Awake looks up each hot method once by name and parameter count, and every callback then invokes
 * its matching method. Awake and Update first run TimeMgr's own Awake or Update, so main-side
 * timers advance before the hot side. Awake must run before the other callbacks because it fills
 * the method fields they use.
 */
using UnityEngine;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using Utils.Time;

public class TimeBehaviour : MonoBehaviour
{
    // 生命周期方法
    private readonly object[] _param0 = new object[0];
    private IMethod HotTimeBehaviourAwake;
    private IMethod HotTimeBehaviourOnEnable;
    private IMethod HotTimeBehaviourUpdate;
    private IMethod HotTimeBehaviourLateUpdate;
    private IMethod HotTimeBehaviourFixedUpdate;
    private IMethod HotTimeBehaviourOnApplicationFocus;
    private IMethod HotTimeBehaviourOnApplicationPause;
    private IMethod HotTimeBehaviourOnApplicationQuit;

    // 初始化
    void Awake()
    {
        // The hot-update assembly must already be loaded into InitJEngine.Appdomain when this
        // component awakes.
        IType hotTimeType = InitJEngine.Appdomain.LoadedTypes["HotUpdateScripts.Frame.Time.HotTimeBehaviour"];
        HotTimeBehaviourAwake = hotTimeType.GetMethod("Awake", 0);
        HotTimeBehaviourOnEnable = hotTimeType.GetMethod("OnEnable", 0);
        HotTimeBehaviourUpdate = hotTimeType.GetMethod("Update", 0);
        HotTimeBehaviourLateUpdate = hotTimeType.GetMethod("LateUpdate", 0);
        HotTimeBehaviourFixedUpdate = hotTimeType.GetMethod("FixedUpdate", 0);
        // The focus and pause hooks take one argument; the others take none.
        HotTimeBehaviourOnApplicationFocus = hotTimeType.GetMethod("OnApplicationFocus", 1);
        HotTimeBehaviourOnApplicationPause = hotTimeType.GetMethod("OnApplicationPause", 1);
        HotTimeBehaviourOnApplicationQuit = hotTimeType.GetMethod("OnApplicationQuit", 0);

        TimeMgr.Instance.Awake();
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourAwake, _param0, null);
    }

    void OnEnable()
    {
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourOnEnable, _param0, null);
    }

    private void Update()
    {
        TimeMgr.Instance.Update();
        //热更新流程update
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourUpdate, _param0, null);
    }

    void LateUpdate()
    {
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourLateUpdate, _param0, null);
    }

    void FixedUpdate()
    {
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourFixedUpdate, _param0, null);
    }

    private void OnApplicationFocus(bool focus)
    {
        // The bool is passed as the hot method's single argument.
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourOnApplicationFocus, _param0, focus);
    }

    private void OnApplicationPause(bool pause)
    {
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourOnApplicationPause, _param0, pause);
    }

    private void OnApplicationQuit()
    {
        InitJEngine.Appdomain.Invoke(HotTimeBehaviourOnApplicationQuit, _param0);
    }
}
