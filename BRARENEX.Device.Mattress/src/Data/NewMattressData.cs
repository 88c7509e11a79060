/*
 * Pairs a frame type with its payload object, for both decoded and outgoing frames. ToBytes
 * delegates to the payload.
 */
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.Codec;

namespace BRARENEX.Device.Mattress.Data
{
    public class NewMattressData : IDecodeData, IEncodeData
    {
        public DataType DataType { get; set; }

        public object Data { get; set; }

        public byte[] ToBytes()
        {
            // A payload that is not IEncodeData yields null, and the encoder then writes a
            // seven-byte frame with no body.
            IEncodeData obj = Data as IEncodeData;
            if (obj != null)
            {
                return obj.ToBytes();
            }
            return null;
        }
    }
}
