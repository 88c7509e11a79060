using System;
using Newtonsoft.Json;

namespace ESleep.DAL
{
    /// <summary>
    /// Shared part of a night's mattress report: start/end times plus the JSON and point-series
    /// columns that SleepAssessment.Stop recomputes. The app's SQLite table (MattressReport)
    /// derives from it, so every property here is also a table column.
    /// </summary>
    public class MattressReportBase
    {
        [JsonProperty(PropertyName = "startTime")]
        public DateTime start_time { get; set; }
        [JsonProperty(PropertyName = "endTime")]
        public DateTime end_time { get; set; }
        /// <summary>
        /// 状态周期：JSON List&lt;StatusData1&gt;
        /// </summary>
        [JsonProperty(PropertyName = "periodJson")]
        public string period_json { get; set; }
        /// <summary>
        /// 咳嗽：JSON List&lt;StatusData1&gt;
        /// </summary>
        [JsonProperty(PropertyName = "coughJson")]
        public string cough_json { get; set; }
        /// <summary>
        /// 翻身：JSON List&lt;StatusData2&gt;
        /// </summary>
        [JsonProperty(PropertyName = "positionJson")]
        public string position_json { get; set; }
        /// <summary>
        /// 体动：JSON List&lt;StatusData2&gt;
        /// </summary>
        [JsonProperty(PropertyName = "movePoints")]
        public string move_points { get; set; }
        /// <summary>
        /// 呼吸异常：JSON List&lt;StatusData1&gt;
        /// </summary>
        [JsonProperty(PropertyName = "breathWarn")]
        public string breath_warn { get; set; }
        /// <summary>
        /// 心率异常：JSON List&lt;HeartWarnStatusData&gt;
        /// </summary>
        [JsonProperty(PropertyName = "heartWarn")]
        public string heart_warn { get; set; }
        /// <summary>
        /// 心率曲线："t1,t2,...;v1,v2,..."
        /// </summary>
        [JsonProperty(PropertyName = "heartPoints")]
        public string heart_points { get; set; }
        /// <summary>
        /// 呼吸曲线："t1,t2,...;v1,v2,..."
        /// </summary>
        [JsonProperty(PropertyName = "breathPoints")]
        public string breath_points { get; set; }
    }
}
