/*
 * UI Button that also raises caller-supplied actions on pointer down and pointer up, after the
 * base Button has handled each event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

[AddComponentMenu("UI/MButton", 30)]
public class M_Button : Button
{
    Action m_PointerDown;
    Action m_PointerUp;

    public void AddPointerDown(Action _action)
    {
        // Uses +=, so handlers accumulate and each one added runs per press; nothing here removes
        // them.
        m_PointerDown += _action;
    }

    public void AddPointerUp(Action _action)
    {
        m_PointerUp += _action;
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        m_PointerDown?.Invoke();
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        m_PointerUp?.Invoke();
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
    }
}
