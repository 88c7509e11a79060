/*
 * Result of a shake frame; true when its single byte is nonzero.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    public class DecodeShakeData : IDecodeData
    {
        public bool IsValid { get; set; }
    }
}
