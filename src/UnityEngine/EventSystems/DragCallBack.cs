namespace UnityEngine.EventSystems
{
    public delegate void DragCallBack(PointerEventData eventData);
}
