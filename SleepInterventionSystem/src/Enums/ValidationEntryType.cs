namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 验证码输入类型，1.手机号，2.邮箱
    /// </summary>
    public enum ValidationEntryType
    {
        /// <summary>
        /// 手机
        /// </summary>
        MobilePhone = 1,

        /// <summary>
        /// 邮箱
        /// </summary>
        Email = 2
    }
}
