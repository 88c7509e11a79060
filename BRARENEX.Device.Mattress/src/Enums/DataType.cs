using System;

namespace BRARENEX.Device.Mattress.Enums
{
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType : byte
    {
        /// <summary>
        /// 版本号
        /// </summary>
        Version = 0x10,

        /// <summary>
        /// 设备ID
        /// </summary>
        DeviceID = 0x19,

        /// <summary>
        /// OTA升级
        /// </summary>
        Update = 0x0A,

        /// <summary>
        /// 床垫数据
        /// </summary>
        AD = 0x0B,

        /// <summary>
        /// 震动
        /// </summary>
        Shake = 0x0C,
    }
}
