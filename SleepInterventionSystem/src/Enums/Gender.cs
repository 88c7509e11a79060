namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// Unknown is zero, so an unset field reads as not set.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// 未设置
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 男性
        /// </summary>
        Male = 1,
        /// <summary>
        /// 女性
        /// </summary>
        Female = 2
    }
}
