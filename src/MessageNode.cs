/*
 * One link in MessageCtrl's per-id listener chain, holding the listener and the following node.
 */
using UnityEngine;

public class MessageNode
    {
        internal IEventLister listen;

        internal MessageNode next;

        internal MessageNode(IEventLister eve)
        {
            listen = eve;
        }
    }
