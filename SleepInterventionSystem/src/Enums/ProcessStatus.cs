namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 进行中的状态
    /// </summary>
    public enum ProcessStatus
    {
        /// <summary>
        /// 正在开始的过程
        /// </summary>
        IsStarting,

        /// <summary>
        /// 已经开始
        /// </summary>
        IsStarted,

        /// <summary>
        /// 正在停止的过程
        /// </summary>
        IsStoping,

        /// <summary>
        /// 已经停止
        /// </summary>
        IsStoped
    }
}
