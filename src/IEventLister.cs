/// <summary>
/// 消息监听者：MessageCtrl 把注册的消息交给它处理
/// </summary>
internal interface IEventLister
{
    void ProcessEvent(MessageBody msg);
}
