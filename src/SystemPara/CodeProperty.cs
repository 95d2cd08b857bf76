/*
 * Plain data holder with three public string fields and no behaviour.
 */
namespace ZenviTo.SystemPara
{
    /// <summary>
    /// 代码属性
    /// </summary>
    public class CodeProperty
    {
        /// <summary>
        /// All three fields start as null until a caller assigns them.
        /// </summary>
        public string pid;
        public string eid;
        public string cid;
    }
}
