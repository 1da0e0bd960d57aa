using System;
namespace GrapeCity.Forguncy.ServerApi
{
    /// <summary>
    /// Get请求, 如果api是此请求, 则需要使用此Attribute进行标记。
    /// 比如:
    /// [Get] 
    /// public string Test(string value)
    /// {
    ///      return "Hello:" + value;
    /// }
    /// 此API对应的请求是：http://.../ServerApi/Test
    /// 这是一个Get请求。
    /// </summary>
    public class GetAttribute : Attribute
    {
        /// <summary>
        /// 初始化Get请求
        /// </summary>
        public GetAttribute()
        {
        }
    }

    /// <summary>
    /// Post请求, 如果api是此请求, 则需要使用此Attribute进行标记。
    /// 比如:
    /// [Post] 
    /// public string Test(TestClass value)
    /// {
    ///      Console.WriteLine(value.B);
    ///      return "Hello:" + value.A;
    /// }
    /// 此API对应的请求是：http://.../ServerApi/Test
    /// 这是一个Post请求。
    /// </summary>
    public class PostAttribute : Attribute
    {
        /// <summary>
        /// 初始化Post请求
        /// </summary>
        public PostAttribute()
        {
        }
    }

    /// <summary>
    /// 计划任务
    /// </summary>
    public class ScheduleApiAttribute : Attribute
    {
        /// <summary>
        /// Both strings are parsed with TimeSpan.TryParse, so a value such as "01:30:00" means 1
        /// hour 30 minutes, and an unparsable value leaves the matching property at TimeSpan.Zero
        /// without throwing.
        /// </summary>
        public ScheduleApiAttribute(string startWhen, string interval)
        {
            TimeSpan intervalTimeSpan;
            bool intervalParsed = TimeSpan.TryParse(interval, out intervalTimeSpan);

            TimeSpan startWhenTimeSpan;
            bool startWhenParsed = TimeSpan.TryParse(startWhen, out startWhenTimeSpan);

            StartWhen = startWhenTimeSpan;
            Interval = intervalTimeSpan;

            // A start time that fails to parse, including the empty string passed by the
            // one-argument constructor, sets this flag instead of being reported as invalid.
            StartWheServerStart = !startWhenParsed;

            // Only the interval decides validity; callers should check IsValid before using
            // Interval, which is zero when parsing failed.
            IsValid = intervalParsed;
        }

        /// <summary>
        /// Passes an empty start time, so the task is flagged to run when the server starts.
        /// </summary>
        public ScheduleApiAttribute(string interval)
            : this("", interval)
        {
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public TimeSpan StartWhen
        {
            get;
            private set;
        }

        /// <summary>
        /// 执行间隔
        /// </summary>
        public TimeSpan Interval
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否在启动时执行
        /// </summary>
        public bool StartWheServerStart { get; private set; }

        /// <summary>
        /// 指定的参数解析是否可以
        /// </summary>
        public bool IsValid { get; private set; }
    }
}
