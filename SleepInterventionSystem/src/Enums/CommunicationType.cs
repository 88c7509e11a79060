namespace SleepInterventionSystem.Enums
{
    /// <summary>
    /// 蓝牙设备的连接方式
    /// </summary>
    public enum CommunicationType
    {
        /// <summary>
        /// 蓝牙低功耗方式
        /// </summary>
        BLE = 1,

        /// <summary>
        /// 蓝牙传统方式
        /// </summary>
        Bluetooth = 2,

        /// <summary>
        /// 蓝牙穿透方式
        /// </summary>
        SerialPort = 3,
    }
}
