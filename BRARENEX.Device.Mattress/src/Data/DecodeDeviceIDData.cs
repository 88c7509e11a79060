/*
 * Carries the device UID bytes; the decoder builds it only from exactly 12 bytes.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 设备读取UID
    /// </summary>
    public class DecodeDeviceIDData:IDecodeData
    {
        public byte[] UID { get; set; }
    }
}
