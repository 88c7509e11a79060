/*
 * Version request whose body is always two zero bytes, making a nine-byte frame.
 */
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    public class EncodeVersionData : IEncodeData
    {
        public byte[] ToBytes()
        {
            byte[] buffer = new byte[] { 0, 0 };
            return buffer;
        }
    }
}
