/*
 * Sends a message both to main-project listeners through MessageCtrl and to the hot-update side,
 * by invoking HotFixMessageSend.SendFromMain through ILRuntime. Send and SendFromHot run identical
 * steps and differ only in access level.
 */
using UnityEngine;
using ILRuntime.CLR.Method;

public class MessageSend
{
    private static object[] _param0 = new object[] { };

    private static IMethod m_HotFixMessageSend;

    private static void GetMessage()
    {
        // Resolved lazily on the first send, so the ILRuntime AppDomain must have loaded the
        // hot-update types before any message goes out.
        m_HotFixMessageSend = InitJEngine.Appdomain.LoadedTypes["HotFixMessageSend"].GetMethod("SendFromMain", 2);
    }

    /// <summary>
    /// 发送消息（这个是主项目内部消息发送使用的）
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="objs"></param>
    internal static void Send(ushort msgId, params object[] objs)
    {
        if (m_HotFixMessageSend == null)
        {
            GetMessage();
        }

        MessageBody mb = new MessageBody(msgId, objs);
        MessageCtrl.Instance.ProcessEvent(mb);

        // objs is passed as one array argument, so SendFromMain receives two parameters: the id
        // and the array.
        InitJEngine.Appdomain.Invoke(m_HotFixMessageSend, _param0, new object[] { msgId, objs });
    }

    /// <summary>
    /// 发送消息（这个专门用来从热更项目发送消息过后主项目的消息）
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="objs"></param>
    public static void SendFromHot(ushort msgId, params object[] objs)
    {
        if (m_HotFixMessageSend == null)
        {
            GetMessage();
        }

        MessageBody mb = new MessageBody(msgId, objs);

        MessageCtrl.Instance.ProcessEvent(mb);
        InitJEngine.Appdomain.Invoke(m_HotFixMessageSend, _param0, new object[] { msgId, objs });
    }
}
