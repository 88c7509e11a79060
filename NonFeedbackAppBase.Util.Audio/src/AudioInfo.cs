/*
 * Defines a simple audio progress record (title, position, duration) and the AudioPlanMode values,
 * whose numbers are passed on as plan mode identifiers.
 */
namespace NonFeedbackAppBase.Util.Audio
{
    public class AudioInfo
    {
        public string Title { get; set; }
        public double Position { get; set; }
        public double Duration { get; set; }
    }

    public enum AudioPlanMode
    {
        /// <summary>
        /// 无效音频
        /// </summary>
        Invalid = -1,
        YJSM = 1,
        PLHF = 2,
        ZMTL = 3,
        WSXQ = 4,
        XHTZ = 5,
        TSXN = 6,
        ZTTZ = 7,
        QLZM = 8,
    }
}
