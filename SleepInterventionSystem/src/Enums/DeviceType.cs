namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// None is 0x1 rather than zero, so a default value of 0 is not any device; Invalid uses 0xFF.
    /// </summary>
    public enum DeviceType
    {

        /// <summary>
        /// 无设备
        /// </summary>
        None = 0x1,

        /// <summary>
        /// 腕带
        /// </summary>
        SleepBand = 0x2,

        /// <summary>
        /// 离床
        /// </summary>
        Mattress = 0x3,

        /// <summary>
        /// 脑电头环
        /// </summary>
        EEG = 0x4,

        Invalid = 0xFF
    }
}
