/*
 * Defines the data shapes for sleep feedback: user basics, a nightly sleep summary, per-minute
 * stage records, bed readings, audio entries and audio plan steps. All of them are nested inside
 * one container class and hold only auto-properties, with no logic or validation. The two
 * delegates let callers receive a list of audio plan steps, and the stop variant can also carry an
 * optional stop time.
 */
using System;
using System.Collections.Generic;
using NewtonJson = Newtonsoft.Json.JsonConvert;

namespace BRARENEX.Sleep.Feedback
{
    /// <summary>
    /// Serves only as a container for the nested types; it declares no members of its own and holds
    /// no state.
    /// </summary>
    public class FeedbackParameter
    {
        #region 用户基础信息
        public class UserInfo
        {
            /// <summary>
            /// 性别，1：男性，0：女性
            /// </summary>
            public int Sex { get; set; }
            public Double Age { get; set; }
            public double Weight { get; set; }
        }
        #endregion

        #region 睡眠小结信息
        public class SleepSummaryData
        {
            /// <summary>
            ///  睡眠开始时刻
            /// </summary>
            public DateTime start_time { get; set; }
            /// <summary>
            ///  睡眠结束时刻
            /// </summary>
            public DateTime end_time { get; set; }
            /// <summary>
            /// 睡眠时长
            /// </summary>
            public double sleep_hour { get; set; }
            /// <summary>
            /// 心率平均值
            /// </summary>
            public double heart_avg { get; set; }
            /// <summary>
            /// 呼吸平均值
            /// </summary>
            public double breath_avg { get; set; }
            /// <summary>
            /// 体动平均值
            /// </summary>
            public double move_avg { get; set; }
            /// <summary>
            /// 转身平均值
            /// </summary>
            public double trans_avg { get; set; }
            /// <summary>
            /// 咳嗽平均值
            /// </summary>
            public double cough_avg { get; set; }
            /// <summary>
            /// 离床平均值
            /// </summary>
            public double out_of_bed_avg { get; set; }
            /// <summary>
            /// 每分钟的睡眠分期
            /// period_data:[{"stages":0,"time":"2018-05-15T22:16:00Z"},
            ///              {"stages":1,"time":"2018-05-15T22:17:00Z"},
            ///              {"stages":0,"time":"2018-05-15T22:18:00Z"}]
            /// stages 分期信息0：清醒1：浅睡2：深睡
            /// </summary>
            public string period_data { get; set; }
        }

        /// <summary>
        /// Its two property names match the keys in the period_data sample above, so each element
        /// of that JSON array lines up with one instance; stages is 0 for awake, 1 for light sleep
        /// and 2 for deep sleep.
        /// </summary>
        public class Period_Data
        {
            public int stages { get; set; }
            public DateTime time { get; set; }
        }
        #endregion

        #region 睡眠个体化调整参数
        /// <summary>
        /// Pairs one stage code with a BedInfo of readings taken from the bed.
        /// </summary>
        public class SleepDate_Stages
        {
            public int Sleep_Stages { get; set; }
            public BedInfo Bed_Info { get; set; }
        }

        /// <summary>
        /// Bed_Br_Ave is the only fractional reading here; the counts and the three trend fields
        /// are whole numbers, and nothing in this class limits their range.
        /// </summary>
        public class BedInfo
        {
            public Double Bed_Br_Ave { get; set; }
            public int Bed_Bm_Num { get; set; }
            public int Bed_Shake_Num { get; set; }
            public int Bed_Hr_Trend { get; set; }
            public int Bed_Br_Trend { get; set; }
            public int Bed_Bm_Trend { get; set; }
        }
        #endregion

        public class Sleep_Audio
        {
            public string audio_name { get; set; }
            public int duration { get; set; }
            public string audio_type { get; set; }
            public string audio_group { get; set; }
            public int audio_hz { get; set; }
            public int serial_number { get; set; }
        }

        /// <summary>
        /// Describes one step of audio playback as plain values; no field is checked or limited in
        /// this class.
        /// </summary>
        public class AudioPlan
        {
            public int AudioTrack { get; set; }
            public int PlanSeconds { get; set; }
            public int Operation { get; set; }
            public string FileNameWithExtension { get; set; }
            public double Volume { get; set; }
        }
    }

    public delegate void Feedback_Handle(List<FeedbackParameter.AudioPlan> _return);
    /// <summary>
    /// The optional parameter defaults to default(int?), which is null, so a handler sees null
    /// whenever the caller leaves the stop time out.
    /// </summary>
    public delegate void Feedback_Handle_Stop(List<FeedbackParameter.AudioPlan> _return, int? _StopTime = default(int?));
}
