/*
 * Wraps a raw upgrade image. ToBytes returns the same array unchanged, and the encoder sends it
 * without framing.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    /// <summary>
    /// 升级数据
    /// </summary>
    public class EncodeUpdateData : IEncodeData
    {
        /// <summary>
        /// 待升级数据
        /// </summary>
        public byte[] UpdateData { get; set; }

        public byte[] ToBytes()
        {
            return UpdateData;
        }
    }
}
