namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// Values rise from N3 (deep) at 0 up to Wake at 4, so shallower stages have larger numbers;
    /// Disconnected (-1) and Invalid (0xFF) fall outside this range.
    /// </summary>
    public enum SleepStage
    {
        /// <summary>
        /// 深睡的时候，N3
        /// </summary>
        N3 = 0,

        /// <summary>
        /// 潜睡的时候，N2
        /// </summary>
        N2 = 1,

        /// <summary>
        /// 浅睡的时候，N1
        /// </summary>
        N1 = 2,

        /// <summary>
        /// REM
        /// </summary>
        REM = 3, 

        /// <summary>
        /// 清醒的时候
        /// </summary>
        Wake = 4,

        /// <summary>
        /// 离床
        /// </summary>
        Leave = 5,

        /// <summary>
        /// 手环断开连接
        /// </summary>
        Disconnected = -1,

        /// <summary>
        /// 无效
        /// </summary>
        Invalid = 0xFF
    }
}
