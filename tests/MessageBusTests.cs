/*
 * Checks MessageCtrl's registry. Sending through MessageSend reaches main-side listeners and logs
 * the call for the hot side. A listener registered twice for an id is logged and called once, and
 * unregistering removes only the given listener, dropping the id once none remain. Each test
 * unregisters its listeners because MessageCtrl.Instance is shared across tests.
 */
using System.Collections.Generic;
using Xunit;

public class MessageBusTests : Scene
{
    class Listener : IEventLister
    {
        public readonly List<object[]> got = new List<object[]>();
        /// <summary>
        /// Listeners given the same list record their calls in one sequence, which shows the order
        /// across listeners; by default each has its own.
        /// </summary>
        public List<Listener> order = new List<Listener>();

        public void ProcessEvent(MessageBody msg)
        {
            got.Add(msg.objs);
            order.Add(this);
        }
    }

    [Fact]
    public void SendReachesMainListenersAndTheHotSide()
    {
        var listener = new Listener();
        MessageCtrl.Instance.RegisterEvent(listener, 101);

        MessageSend.Send(101, "gold", 5);
        MessageSend.SendFromHot(101, "from hot");

        Assert.Equal(new[] { new object[] { "gold", 5 }, new object[] { "from hot" } }, listener.got);
        Assert.Contains("HotFixMessageSend.SendFromMain msgId = 101, objs = gold, 5", Log);
        Assert.Contains("HotFixMessageSend.SendFromMain msgId = 101, objs = from hot", Log);
        MessageCtrl.Instance.UnRegistEventListen(listener, 101);
    }

    [Fact]
    public void ListenersGetTheirIdsInOrderRegisteredAndOnce()
    {
        var order = new List<Listener>();
        var a = new Listener { order = order };
        var b = new Listener { order = order };
        MessageCtrl.Instance.RegisterEvent(a, 201, 202);
        MessageCtrl.Instance.RegisterEvent(b, 201);
        MessageCtrl.Instance.RegisterEvent(a, 201);
        // The second registration of a for 201 is refused with an error in the log, which is why a
        // is called once for 201.
        Assert.Contains("[Error]  已经被注册过的消息体", Log);

        MessageCtrl.Instance.ProcessEvent(new MessageBody(201, new object[] { 1 }));
        MessageCtrl.Instance.ProcessEvent(new MessageBody(202, new object[] { 2 }));
        // No listener has 203, so this event adds nothing to the order.
        MessageCtrl.Instance.ProcessEvent(new MessageBody(203, new object[] { 3 }));

        // 201 reaches a then b in the order they registered, and 202 reaches only a.
        Assert.Equal(new[] { a, b, a }, order);
        MessageCtrl.Instance.UnRegistEventListen(a, 201, 202);
        MessageCtrl.Instance.UnRegistEventListen(b, 201);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void UnregisteringRemovesOnlyThatListener(int removed)
    {
        var listeners = new[] { new Listener(), new Listener(), new Listener() };
        foreach (var l in listeners) MessageCtrl.Instance.RegisterEvent(l, 301);

        MessageCtrl.Instance.UnRegistEventListen(listeners[removed], 301);
        MessageCtrl.Instance.ProcessEvent(new MessageBody(301, new object[0]));

        for (int i = 0; i < 3; i++)
            Assert.Equal(i == removed ? 0 : 1, listeners[i].got.Count);
        foreach (var l in listeners) MessageCtrl.Instance.UnRegistEventListen(l, 301);
        // Once the last listener is gone the id itself is removed from the dictionary.
        Assert.False(MessageCtrl.Instance.messDic.ContainsKey(301));
    }

    [Fact]
    public void UnregisteringAnUnknownIdIsLogged()
    {
        MessageCtrl.Instance.UnRegistEventListen(new Listener(), 401);
        // Unregistering from an id that was never registered only logs, with the id in the
        // message.
        Assert.Contains("注销的消息不存在 msgid==401", Log);
    }
}
