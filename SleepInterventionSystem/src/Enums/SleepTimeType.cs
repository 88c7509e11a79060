namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 闹钟的类型，倒计时或者设定时间
    /// </summary>
    public enum SleepTimeType
    {
        /// <summary>
        /// 闹钟
        /// </summary>
        Alarm = 0,
        /// <summary>
        /// 倒计时
        /// </summary>
        Countdown = 1
    }
}
