namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// Explicit values 0 to 2 follow the startup order: starting, started, then waiting to stop.
    /// </summary>
    public enum InterventionProgressType
    {
        /// <summary>
        /// 正在启动干预模块中。。。
        /// </summary>
        IsStarting = 0,
        /// <summary>
        /// 干预模块已启动
        /// </summary>
        IsStarted = 1,
        /// <summary>
        /// 等待停止
        /// </summary>
        Stop = 2
    }
}
