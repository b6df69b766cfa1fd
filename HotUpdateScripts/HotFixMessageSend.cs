using UnityEngine;

/// <summary>
/// 热更项目接收主项目发来的消息
/// </summary>
public static class HotFixMessageSend
{
    public static void SendFromMain(ushort msgId, object[] objs)
    {
        Debug.Log("HotFixMessageSend.SendFromMain msgId = " + msgId + ", objs = " + string.Join(", ", objs ?? new object[0]));
    }
}
