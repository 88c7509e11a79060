/*
 * Uses the same 23-byte frame, header and XOR checksum as DataDecoder, but fills a DecodeDataV2.
 * Heart rate is computed from the 16-bit interval in bytes 14-15 rather than read from the frame.
 * Byte 13 alone gives a level, and bytes 10-12, 17 and 20 are ignored. Null is returned on header
 * or checksum failure.
 */
using System.Linq;
using BRARENEX.Device.SleepBand.Data;
using SelreLix.Core.Buffer;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core.Codec;

namespace BRARENEX.Device.SleepBand.Codec
{
    public class DataDecoderV2 : DataDecoderBase
    {
        public DataDecoderV2()
        {
            BYTE_HEADER = new byte[] { 0xAA, 0x55 };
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
                    var decode_data = new DecodeDataV2();
                    // Same layout as DataDecoder: four values from bytes 2-9 plus one from bytes
                    // 18-19, giving five entries.
                    for (int i = 0; i < 4; i++)
                    {
                        decode_data.BodyMovementCollection.Add(
                            (decode_bytes[2 + 2 * i] << 8) | decode_bytes[2 + 2 * i + 1]);
                    }
                    var body_movement_level = decode_bytes[13]; // 大动作等级
                    var heart_beat_interphas = (decode_bytes[14] << 8) | decode_bytes[15];
                    // 60000 divided by the interval, so 800 gives 75 and 700 gives 85 after
                    // integer truncation. A zero interval yields 0 instead of throwing
                    // DivideByZeroException.
                    var heart_rate = heart_beat_interphas == 0 ? 0 : 60000 / heart_beat_interphas;
                    var bloodOxygen = decode_bytes[16];
                    decode_data.BodyMovementCollection.Add((decode_bytes[18] << 8) | decode_bytes[19]);
                    var power = decode_bytes[21]; // 手环电量

                    decode_data.BodyMovementLevel = body_movement_level;
                    decode_data.HeartRate = heart_rate;
                    decode_data.HeartBeatInterphas = heart_beat_interphas;
                    decode_data.BloodOxygen = bloodOxygen;
                    decode_data.Power = power;


                    return decode_data;
                }
            }
            return null;
        }
    }
}
