/*
 * Keeps a singly linked chain of MessageNode listeners for each message id and dispatches
 * MessageBody instances along that chain. RegisterEvent appends one new node per id at the chain's
 * tail and refuses a listener already in that chain. UnRegistEventListen unlinks a listener and
 * drops the id once its chain is empty, and ProcessEvent calls listeners in registration order.
 * The lazily created Instance owns the dictionary, so all senders and listeners share it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MessageCtrl
    {
        private static MessageCtrl _instance;
        internal static MessageCtrl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MessageCtrl();
                }
                return _instance;
            }
        }

        //所有的数据消息
        internal Dictionary<ushort, MessageNode> messDic;

        internal MessageCtrl()
        {
            if (this.messDic == null)
            {
                this.messDic = new Dictionary<ushort, MessageNode>();
            }
        }

        #region 数据消息
        /// <summary>
        /// 注册数据消息监听
        /// </summary>
        /// <param name="mono"></param>
        /// <param name="msgids"></param>
        internal void RegisterEvent(IEventLister mono, params ushort[] msgids)
        {
            if (msgids == null) return;
            for (int i = 0; i < msgids.Length; i++)
            {
                // Each id needs a fresh node, because a node's next link can belong to only one
                // chain.
                MessageNode msg = new MessageNode(mono);
                RegisterMes(msgids[i], msg);
            }
        }
        private void RegisterMes(ushort msgId, MessageNode msg)
        {
            if (!messDic.TryGetValue(msgId, out MessageNode messageNode))
            {
                messDic.Add(msgId, msg);
            }
            else
            {
                while (true)
                {
                    // Listeners are compared by reference through the interface. Every node is
                    // checked before moving on, so a duplicate anywhere in the chain is logged and
                    // not appended.
                    if (messageNode.listen == msg.listen)
                    {
                        Debug.LogError(" 已经被注册过的消息体" + messageNode.listen);
                        break;
                    }
                    if (messageNode.next == null)
                    {
                        messageNode.next = msg;
                        break;
                    }
                    else
                    {
                        messageNode = messageNode.next;
                    }
                }
            }
        }

        /// <summary>
        /// 注销数据消息监听
        /// </summary>
        /// <param name="mono"></param>
        /// <param name="msgIds"></param>
        internal void UnRegistEventListen(IEventLister mono, params ushort[] msgIds)
        {
            if (msgIds == null) return;
            for (int i = 0; i < msgIds.Length; i++)
            {
                // The indexer in RemoveEventListen throws on a missing key, so unknown ids are
                // only logged here.
                if (!messDic.ContainsKey(msgIds[i]))
                {
                    Debug.Log("注销的消息不存在 msgid==" + msgIds[i]);
                }
                else
                {
                    RemoveEventListen(mono, msgIds[i]);
                }
            }
        }

        private void RemoveEventListen(IEventLister mono, ushort msgId)
        {
            MessageNode headNode = messDic[msgId];
            if (headNode != null)
            {
                // On a head match, an only node removes the id, so ProcessEvent never meets an
                // empty chain; otherwise the second node becomes the head.
                if (headNode.listen == mono)
                {
                    if (headNode.next == null)
                    {
                        messDic.Remove(msgId);
                    }
                    else
                    {
                        messDic[msgId] = headNode.next;
                        headNode = null;
                    }
                }
                else
                {
                    MessageNode lastNode = headNode;
                    MessageNode next = headNode.next;
                    // Walks with a trailing pointer until it finds the listener, then links the
                    // predecessor past it, so removing B from A→B→C leaves A→C. If nothing
                    // matches, the chain is left alone.
                    while (next != null && next.listen != mono)
                    {
                        lastNode = next;
                        next = next.next;
                    }
                    if (next != null)
                    {
                        lastNode.next = next.next;
                        next = null;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="msg"></param>
        internal void ProcessEvent(MessageBody msg)
        {
            if (this.messDic.TryGetValue(msg.msgId, out MessageNode node))
            {
                // The do-while runs at least once, which holds because every stored head is a real
                // node.
                do
                {
                    node.listen.ProcessEvent(msg);
                    node = node.next;
                } while (node != null);
            }
        }
    }
