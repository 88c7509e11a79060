/*
 * Shake request whose body is one byte. Convert.ToByte maps true to 1 and false to 0.
 */
using SelreLix.Core.Codec;
using System;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 编码震动数据
    /// </summary>
    public class EncodeShakeData:IEncodeData
    {
        public bool IsOpen { get; set; }
        public byte[] ToBytes()
        {
            byte[] buffer = new byte[] { Convert.ToByte(this.IsOpen) };
            return buffer;
        }
    }
}
