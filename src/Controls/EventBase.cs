namespace ZenviTo.Controls
{
    /// <summary>
    /// 控件事件: the event's ID and name come from Components.xml, its code is what the user writes.
    /// </summary>
    public class EventBase
    {
        public byte ID;
        public string eventName;
        public string eventData = "";
    }
}
