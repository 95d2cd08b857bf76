namespace ZenviTo.SystemPara
{
    /// <summary>
    /// 事件代码: one event of the saved project, with the page and control it belongs to.
    /// </summary>
    public class ControlProp
    {
        public string pname;
        public string cname;
        public string eventName;
        public string eeventText;
    }
}
