namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 任务模式，每个任务都有对应的UID，可通过UID筛选要执行的模式
    /// </summary>
    public enum AudioPlanMode
    {
        /// <summary>
        /// Invalid is -1 and no member uses 0, so a default-initialized value matches no mode.
        /// </summary>
        Invalid = -1,
        YJSM = 1,

        PLHF = 2,

        /// <summary>
        /// 舟迷踏浪
        /// </summary>
        ZMTL = 3,

        /// <summary>
        /// 舞沙线钱
        /// </summary>
        WSXQ = 4,

        /// <summary>
        /// 星海探知
        /// </summary>
        XHTZ = 5,

        TSXN = 6,

        ZTTZ = 7,

        QLZM = 8,

        /// <summary>
        /// 按给定地址直接播放的音频（计划任务）
        /// </summary>
        YouChange = 9
    }
}
