/*
 * Holds the minimum width and height for four kinds of control as public static fields in nested
 * static classes, so they are read without creating an instance.
 */
namespace ZenviTo.SystemPara
{
    /// <summary>
    /// 控件的最小尺寸
    /// </summary>
    public class ControlMinSize
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ControlMinSize()
        {
        }

        /// <summary>
        /// 组合框
        /// </summary>
        public static class ecComBox
        {
            /// <summary>
            /// These fields are not readonly, so a change made at runtime applies to every reader.
            /// </summary>
            public static int minWidth = 90;
            public static int minHeight = 45;
        }

        /// <summary>
        /// 数字显示
        /// </summary>
        public static class ecNumber
        {
            public static int minWidth = 80;
            public static int minHeight = 80;
        }

        /// <summary>
        /// 按钮
        /// </summary>
        public static class ecButton
        {
            public static int minWidth = 40;
            public static int minHeight = 40;
        }

        /// <summary>
        /// 文本框
        /// </summary>
        public static class ecText
        {
            public static int minWidth = 50;
            public static int minHeight = 36;
        }
    }
}
