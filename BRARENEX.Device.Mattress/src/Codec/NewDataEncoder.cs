/*
 * Builds frames in the layout NewDataDecoder reads: 0xAA 0xBB, the total length big-endian, the
 * type byte, a zero byte, the payload from ToBytes, then an XOR of all earlier bytes. Update
 * requests skip framing and return the raw upgrade bytes.
 */
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.Codec;
using System;

namespace BRARENEX.Device.Mattress.Codec
{
    public class NewDataEncoder : DataEncoderBase
    {
        public override byte[] EncodeToByte(IEncodeData data)
        {
            var mattressData = data as NewMattressData;
            if (mattressData != null)
            {
                if (mattressData.DataType == DataType.Update)
                {
                    if (mattressData.Data is EncodeUpdateData d)
                    {
                        return d.UpdateData;
                    }
                    // An Update request whose payload is not EncodeUpdateData produces no output.
                    return null;
                }
                var body = data.ToBytes();
                // The frame is seven fixed bytes plus the body. A Version request with its
                // two-byte body gives 9, written as 0x00 0x09.
                var buffer = new byte[7 + (body == null ? 0 : body.Length)];
                buffer[0] = 0xAA;
                buffer[1] = 0xBB;
                buffer[2] = (byte)(buffer.Length >> 8);
                buffer[3] = (byte)(buffer.Length);
                buffer[4] = (byte)mattressData.DataType;
                buffer[5] = 0x00;
                if (body != null)
                {
                    Array.Copy(body, 0, buffer, 6, body.Length);
                }
                var check = 0x00;
                for (int i = 0; i < (buffer.Length - 1); i++)
                {
                    check ^= buffer[i];
                }
                buffer[buffer.Length - 1] = (byte)check;
                return buffer;
            }
            return null;
        }
    }
}
