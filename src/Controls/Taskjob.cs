using System;
using System.ComponentModel;
using System.Globalization;

namespace ZenviTo.Controls.Taskjob
{
    /// <summary>
    /// 执行的日子. The member names are the saved form (ECTProject.CreateECTask parses them by name).
    /// </summary>
    public enum Days { 每天, 星期一, 星期二, 星期三, 星期四, 星期五, 星期六, 星期日 }

    /// <summary>
    /// 执行的次数: once at 日期 + 时间, or repeated on every 执行 day at 时间.
    /// </summary>
    public enum Times { 一次, 重复 }

    /// <summary>
    /// 任务的触发条件, saved as "日期;时间;执行;次数", e.g. "2024-05-01;08:30:00;每天;重复".
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TaskTrigger
    {
        [Description("开始执行的日期")]
        public DateTime 日期 { get; set; } = DateTime.Today;

        [Description("执行的时刻")]
        public TimeSpan 时间 { get; set; }

        [Description("在哪些日子执行")]
        public Days 执行 { get; set; }

        [Description("执行一次或重复执行")]
        public Times 次数 { get; set; }

        public TaskTrigger Copy()
        {
            return (TaskTrigger)MemberwiseClone();
        }

        public override string ToString()
        {
            return 日期.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ";" + 时间.ToString() + ";" + 执行.ToString() + ";" + 次数.ToString();
        }
    }
}
