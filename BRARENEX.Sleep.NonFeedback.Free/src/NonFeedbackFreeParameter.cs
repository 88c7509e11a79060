using System.Collections.Generic;

namespace BRARENEX.Sleep.NonFeedback.Free
{
    public class NonFeedbackFreeParameter
    {
        public NonFeedbackFreeParameter()
        {

        }
        /// <summary>
        /// A single catalogue entry as it is read from the JSON; property names need to match the
        /// JSON keys, because no mapping attributes are applied.
        /// </summary>
        public class Sleep_Audio
        {
            /// <summary>
            /// 名称
            /// </summary>
            public string audio_name { get; set; }
            /// <summary>
            /// 时长
            /// </summary>
            public int duration { get; set; }
            /// <summary>
            /// 导入次序分类
            /// </summary>
            public string audio_type { get; set; }
            /// <summary>
            /// 导入次序分组
            /// </summary>
            public string audio_group { get; set; }
            /// <summary>
            /// 频率
            /// </summary>
            public int audio_hz { get; set; }
            /// <summary>
            /// 排列
            /// </summary>
            public int serial_number { get; set; }
        }
        /// <summary>
        /// One scheduled step: it applies to a track, runs at a time in seconds from the session
        /// start, and is either an operation (1 play, 3 volume) or a volume level from 0 to 1.
        /// </summary>
        public class AudioPlan
        {
            /// <summary>
            /// 频道
            /// </summary>
            public int AudioTrack { get; set; }
            /// <summary>
            /// 执行时间
            /// </summary>
            public int PlanSeconds { get; set; }
            /// <summary>
            /// 执行操作
            /// </summary>
            public int Operation { get; set; }
            /// <summary>
            /// 音频名称
            /// </summary>
            public string FileNameWithExtension { get; set; }
            /// <summary>
            /// 音频音量
            /// </summary>
            public double Volume { get; set; }
        }
    }
    /// <summary>
    /// 请覆写该委托
    /// </summary>
    /// <param name="_return"></param>
    public delegate void NonFeedbackFree_Handle(List<NonFeedbackFreeParameter.AudioPlan> _return);
}
