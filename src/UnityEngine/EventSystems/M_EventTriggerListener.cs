/*
 * Turns pointer press, release and drag events on this object into callbacks, with one slot per
 * event, so other code can hook a UI element without writing its own handler class. The press and
 * release callbacks take no arguments. The three drag callbacks receive the PointerEventData.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    [AddComponentMenu("Event/M Event Trigger Listener")]
    public class M_EventTriggerListener : EventTrigger
    {
        UnityEngine.Events.UnityAction onDown;

        public override void OnPointerDown(PointerEventData eventData)
        {
            onDown?.Invoke();
        }

        UnityEngine.Events.UnityAction onUP;

        public override void OnPointerUp(PointerEventData eventData)
        {
            onUP?.Invoke();
        }

        /// <summary>
        /// Assigning replaces the previous press callback instead of combining with it, and null
        /// turns the event off. Every AddListener method here works the same way.
        /// </summary>
        public void AddListenerDown(UnityEngine.Events.UnityAction _action)
        {
            onDown = _action;
        }

        public void AddListenerUP(UnityEngine.Events.UnityAction _action)
        {
            onUP = _action;
        }

        DragCallBack onBeginDrag;

        DragCallBack onDrag;

        DragCallBack onEndDrag;

        public void AddListenerDrag(DragCallBack _action)
        {
            this.onDrag = _action;
        }

        public void AddListenerBeginDrag(DragCallBack _action)
        {
            this.onBeginDrag = _action;
        }

        public void AddListenerEndDrag(DragCallBack _action)
        {
            this.onEndDrag = _action;
        }


        /// <summary>
        /// Each handler invokes its stored callback only if one is set, so an unset slot makes the
        /// event do nothing.
        /// </summary>
        public override void OnDrag(PointerEventData eventData)
        {
            onDrag?.Invoke(eventData);
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            onBeginDrag?.Invoke(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            onEndDrag?.Invoke(eventData);
        }
    }
}
