/*
 * Forwards this object's physics collision and trigger callbacks to actions registered from code,
 * so callers can react without writing their own MonoBehaviour. Each event has one slot: the
 * Register methods assign rather than add, so a later registration replaces the earlier handler,
 * and passing null clears it.
 */
using UnityEngine;
using UnityEngine.Events;

public class UnityHelper : MonoBehaviour
{
    /// <summary>
    /// One handler per event, kept private so only the Register methods can set it.
    /// </summary>
    private System.Action<Collision> CollisionEnter;
    private System.Action<Collision> CollisionStay;
    private System.Action<Collision> CollisionExit;
    private System.Action<Collider> TriggerEnter;
    private System.Action<Collider> TriggerStay;
    private System.Action<Collider> TriggerExit;

    // 碰撞进入
    public void RegisterOnCollisionEnter(System.Action<Collision> _action)
    {
        CollisionEnter = _action;
    }
    // 碰撞驻留效果
    public void RegisterOnCollisionStay(System.Action<Collision> _action)
    {
        CollisionStay = _action;
    }
    // 碰撞退出
    public void RegisterOnCollisionExit(System.Action<Collision> _action)
    {
        CollisionExit = _action;
    }
    /// <summary>
    /// Events that arrive before anything is registered are dropped by the null check.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        CollisionEnter?.Invoke(collision);
    }

    void OnCollisionStay(Collision collision)
    {
        CollisionStay?.Invoke(collision);
    }

    void OnCollisionExit(Collision collision)
    {
        CollisionExit?.Invoke(collision);
    }

    //触发
    // 触发进入
    public void RegisterOnTriggerEnter(System.Action<Collider> _action)
    {
        TriggerEnter = _action;
    }
    // 触发驻留效果
    public void RegisterOnTriggerStay(System.Action<Collider> _action)
    {
        TriggerStay = _action;
    }
    // 触发退出
    public void RegisterOnTriggerExit(System.Action<Collider> _action)
    {
        TriggerExit = _action;
    }
    void OnTriggerEnter(Collider other)
    {
        TriggerEnter?.Invoke(other);
    }

    void OnTriggerStay(Collider other)
    {
        TriggerStay?.Invoke(other);
    }

    void OnTriggerExit(Collider other)
    {
        TriggerExit?.Invoke(other);
    }

}
