/*
 * Carries one message id and its argument array from MessageSend through MessageCtrl.ProcessEvent
 * to each listener.
 */
using UnityEngine;

    /// <summary>
    /// 消息结构体
    /// </summary>
    internal class MessageBody
    {
        internal ushort msgId;
        internal object[] objs;

        internal MessageBody(ushort _msgId,object[] _objs)
        {
            msgId = _msgId;
            objs = _objs;
        }
    }
