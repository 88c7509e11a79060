/*
 * Decodes one fixed 23-byte frame into a DecodeData. Decode first calls the base class's
 * CheckHeader against the two-byte header, then copies the frame out of the buffer. It checks that
 * an XOR over the first 22 bytes matches the last byte, and only then unpacks big-endian fields
 * into the result. A failed header check or a checksum mismatch both return null.
 */
using System.Linq;
using BRARENEX.Device.SleepBand.Data;
using SelreLix.Core.Buffer;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core.Codec;

namespace BRARENEX.Device.SleepBand.Codec
{
    public class DataDecoder : DataDecoderBase
    {
        public DataDecoder()
        {
            BYTE_HEADER = new byte[] { 0xAA, 0x55 };
            // Decode sizes the copied frame from MinDecodableLength, so every field index below
            // and the checksum position depend on this value.
            MinDecodableLength = 23;
        }

        protected override IDecodeData Decode(DataBuffer buffer)
        {
            if (CheckHeader(buffer, BYTE_HEADER))
            {
                byte[] decode_bytes = new byte[MinDecodableLength];
                buffer.Get(decode_bytes, 0, decode_bytes.Length);

                // checksum
                byte checksum = 0;
                // XOR runs over bytes 0 to 21 only, because byte 22 holds the expected value.
                for (var i = 0; i < decode_bytes.Length - 1; i++)
                {
                    checksum ^= decode_bytes[i];
                }

                if (checksum == decode_bytes.Last())
                {
                    var decode_data = new DecodeData();
                    // Four 16-bit high-byte-first values come from bytes 2-9, e.g. 0x01, 0x2C
                    // gives 300. A fifth is appended from bytes 18-19, so the list ends with five
                    // entries.
                    for (int i = 0; i < 4; i++)
                    {
                        decode_data.BodyMovementCollection.Add(
                            (decode_bytes[2 + 2 * i] << 8) | decode_bytes[2 + 2 * i + 1]);
                    }
                    var step_count = (decode_bytes[10] << 8) | decode_bytes[11];
                    var heart_rate = (decode_bytes[12] << 8) | decode_bytes[13];
                    var heart_beat_interphas = (decode_bytes[14] << 8) | decode_bytes[15];
                    var bloodOxygen = decode_bytes[16];
                    // Bytes 17 and 20 are passed on raw, with no scaling or meaning applied.
                    var data17 = decode_bytes[17];
                    decode_data.BodyMovementCollection.Add((decode_bytes[18] << 8) | decode_bytes[19]);
                    var data20 = decode_bytes[20];
                    var power = decode_bytes[21];

                    decode_data.StepCount = step_count;
                    decode_data.HeartRate = heart_rate;
                    decode_data.HeartBeatInterphas = heart_beat_interphas;
                    decode_data.BloodOxygen = bloodOxygen;
                    decode_data.Data17 = data17;
                    decode_data.Data20 = data20;
                    decode_data.Power = power;

                    return decode_data;
                }
            }
            return null;
        }
    }
}
