namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 课程任务的资源（音频）：resourceType 为任务模式（AudioPlanMode 的值），duration 为播放秒数，url 为音频地址
    /// </summary>
    public class Resource
    {
        public int resourceType { get; set; }

        public int duration { get; set; }

        public string url { get; set; }
    }
}
