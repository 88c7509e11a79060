/*
 * Builds one 23-byte sleep-band frame and decodes it with both band decoders through the shared
 * IDataDecoder interface. The assertions check the fields both decoders read the same way, and
 * those where the second decoder reads the same bytes differently.
 */
using BRARENEX.Device.SleepBand.Data;
using SelreLix.Core.Codec;
using Xunit;
using BandDecoder = BRARENEX.Device.SleepBand.Codec.DataDecoder;
using BandDecoderV2 = BRARENEX.Device.SleepBand.Codec.DataDecoderV2;

namespace SleepInterventionSystem.Tests.Core
{
    public class SleepBandCodecTests
    {
        [Fact]
        public void BandFrameDecodesWithBothDecoders()
        {
            var f = new byte[23];
            f[0] = 0xAA; f[1] = 0x55;
            f[2] = 0x00; f[3] = 0x01; f[4] = 0x00; f[5] = 0x02; f[6] = 0x00; f[7] = 0x03; f[8] = 0x01; f[9] = 0x00;
            f[10] = 0x03; f[11] = 0xE8;      // 1000 steps
            f[12] = 0x00; f[13] = 0x48;      // heart rate 72 (V2: movement level 0x48)
            f[14] = 0x03; f[15] = 0x20;      // beat interval 800 ms
            f[16] = 97;                      // blood oxygen
            f[17] = 0x11;
            f[18] = 0x00; f[19] = 0x05;      // fifth movement sample
            f[20] = 0x22;
            f[21] = 80;                      // power
            // The last byte is the XOR of bytes 0–21. Since f[22] starts at 0, XOR-ing each byte
            // into it leaves exactly that value.
            for (int i = 0; i < 22; i++) f[22] ^= f[i];

            // `as` gives null for a result of another type, which then fails at the first
            // assertion that reads it.
            var v1 = ((IDataDecoder)new BandDecoder()).Decode(f) as DecodeData;
            var v2 = ((IDataDecoder)new BandDecoderV2()).Decode(f) as DecodeDataV2;

            // Bytes 2–9, read as big-endian pairs, give 1, 2, 3 and 256 (0x01, 0x00 → 256). The
            // fifth value, 5, comes from bytes 18–19.
            Assert.Equal(new[] { 1, 2, 3, 256, 5 }, v1.BodyMovementCollection);
            Assert.Equal(1000, v1.StepCount);
            Assert.Equal(72, v1.HeartRate);
            Assert.Equal(800, v1.HeartBeatInterphas);
            Assert.Equal(97, v1.BloodOxygen);
            Assert.Equal(80, v1.Power);
            // From the same frame, V2 reports a heart rate of 75 rather than 72, and reads bytes
            // 12–13 as the movement level 0x48.
            Assert.Equal(75, v2.HeartRate);
            Assert.Equal(0x48, v2.BodyMovementLevel);
            Assert.Equal(new[] { 1, 2, 3, 256, 5 }, v2.BodyMovementCollection);
        }
    }
}
