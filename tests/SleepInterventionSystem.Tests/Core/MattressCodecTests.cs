/*
 * Checks the mattress decoders and encoder against frames built by hand. LiveFrame builds the
 * legacy 33-byte AA 55 frame of 15 readings. Frame wraps a payload in the AA BB layout: a
 * big-endian total length, a type byte, a reserved byte and an XOR of all earlier bytes. The tests
 * cover decoding each framed answer type and the encoder passing update chunks through unchanged.
 * They also cover bad checksums being rejected without losing the next frame, and a frame split
 * over two reads being held in the decoder's buffer until it is whole.
 */
using System.Linq;
using System.Text;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.Codec;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class MattressCodecTests
    {
        /// <summary>
        /// Returns the XOR of the first count bytes. Both frame layouts end with this value taken
        /// over every byte before the checksum.
        /// </summary>
        static byte Xor(byte[] bytes, int count)
        {
            byte x = 0;
            for (int i = 0; i < count; i++) x ^= bytes[i];
            return x;
        }

        /// <summary>A live AA 55 frame of 15 readings: breathing 16, heart rate 65, movement 300, shake 7.</summary>
        static byte[] LiveFrame()
        {
            var f = new byte[33];
            f[0] = 0xAA; f[1] = 0x55;
            f[11] = 50;                  // XHB 0.5
            f[20] = 0xFF - 14; f[21] = 40;   // (14*100+40)/89 = 16
            f[22] = 0xFF - 43; f[23] = 80;   // (43*100+80)/67 = 65
            f[27] = 2;                   // HXZT
            f[28] = 0x01; f[29] = 0x2C;  // 300
            f[30] = 0x00; f[31] = 0x07;  // 7
            // Byte 32 holds the XOR of bytes 0 to 31, so any later change to the frame needs it
            // recomputed.
            f[32] = Xor(f, 32);
            return f;
        }

        /// <summary>An AA BB frame: header, BE16 total length, type, reserved, payload, XOR.</summary>
        static byte[] Frame(DataType type, byte[] payload)
        {
            // Six header bytes, the payload and one checksum byte. f[5] is the reserved byte and
            // stays 0.
            var f = new byte[6 + payload.Length + 1];
            f[0] = 0xAA; f[1] = 0xBB;
            // The length counts the whole frame, header and checksum included. For example, a
            // 1-byte payload gives 8, written 00 08.
            f[2] = (byte)(f.Length >> 8); f[3] = (byte)f.Length;
            f[4] = (byte)type;
            payload.CopyTo(f, 6);
            f[f.Length - 1] = Xor(f, f.Length - 1);
            return f;
        }

        [Fact]
        public void LiveFrameDecodesToBreathingHeartRateMovementAndShake()
        {
            // The argument is the reading count. The 10-reading decoder below takes 23-byte frames
            // (3 + 2×10), so 15 readings means 3 + 2×15 = 33 bytes.
            IDataDecoder decoder = new DataDecoder(15);

            // A stray byte before the header is dropped.
            var data = decoder.Decode(new byte[] { 0x13 }.Concat(LiveFrame()).ToArray()) as DecodeADData;

            Assert.NotNull(data);
            Assert.Equal(16, data.Breathing);
            Assert.Equal(65, data.HeartRate);
            Assert.Equal(300, data.BodyMovement);
            Assert.Equal(7, data.Shake);
            Assert.Equal(0.5f, data.XHB);
            Assert.Equal(2, data.HXZT);
        }

        [Fact]
        public void FramedAnswersDecodeToVersionDeviceIdUpdateAndLiveData()
        {
            IDataDecoder decoder = new NewDataDecoder();
            var uid = Enumerable.Range(1, 12).Select(i => (byte)i).ToArray();

            // The trailing \0 is not part of the decoded version string.
            var version = decoder.Decode(Frame(DataType.Version, Encoding.UTF8.GetBytes("V2.1.0\0"))) as NewMattressData;
            var id = decoder.Decode(Frame(DataType.DeviceID, uid)) as NewMattressData;
            // A single 0x00 payload byte decodes as IsSucceed true. The checksum test below shows
            // that a 0x01 byte decodes as false.
            var update = decoder.Decode(Frame(DataType.Update, new byte[] { 0x00 })) as NewMattressData;
            var live = decoder.Decode(Frame(DataType.AD, LiveFrame())) as NewMattressData;

            Assert.Equal("V2.1.0", Assert.IsType<DecodeVersionData>(version.Data).Version);
            Assert.Equal(uid, Assert.IsType<DecodeDeviceIDData>(id.Data).UID);
            Assert.True(Assert.IsType<DecodeUpdateData>(update.Data).IsSucceed);
            Assert.Equal(DataType.AD, live.DataType);
            Assert.Equal(65, Assert.IsType<DecodeADData>(live.Data).HeartRate);
        }

        [Fact]
        public void EncoderBuildsTheVersionRequestAndSendsUpdateChunksRaw()
        {
            IDataEncoder encoder = new NewDataEncoder();

            var request = encoder.EncodeToByte(new NewMattressData { DataType = DataType.Version, Data = new EncodeVersionData() });
            var chunk = new byte[] { 0xAA, 0xBB, 0x00, 0x0A, 0x0A, 0x00, 1, 2, 3, 0x17 };
            var sent = encoder.EncodeToByte(new NewMattressData { DataType = DataType.Update, Data = new EncodeUpdateData { UpdateData = chunk } });

            // The request is AA BB, then length 00 09, type 0x10 and reserved 0x00, then two zero
            // bytes. The last byte is 0x08, the XOR of AA, BB, 09 and 10.
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x09, 0x10, 0x00, 0x00, 0x00, 0x08 }, request);
            Assert.Equal(BRARENEX.Standard.MattressUpdatePlugin.Encoder.GetVersionDataPack(), request);
            // Assert.Same shows the update chunk leaves the encoder as the very same array, with
            // no framing added, because the plugin has already framed it.
            Assert.Same(chunk, sent);
        }

        [Fact]
        public void WrongChecksumIsRejectedAndTheNextFrameStillDecodes()
        {
            IDataDecoder decoder = new NewDataDecoder();
            var bad = Frame(DataType.Update, new byte[] { 0x00 });
            bad[bad.Length - 1] ^= 0xFF;
            var good = Frame(DataType.Update, new byte[] { 0x01 });

            // Both frames arrive in one read. The decoder drops the frame with the bad checksum,
            // returns the next one and leaves nothing in Buffer.
            var result = decoder.Decode(bad.Concat(good).ToArray()) as NewMattressData;

            Assert.NotNull(result);
            Assert.False(((DecodeUpdateData)result.Data).IsSucceed);
            Assert.Equal(0, decoder.Buffer.Remaining);

            var live = LiveFrame();
            // Flipping one bit of the legacy checksum makes the decoder return null.
            live[32] ^= 0x01;
            Assert.Null(new DataDecoder(15).Decode(live));

            // A decoder for 10 readings takes 23-byte frames, too short to hold the fields.
            var shortFrame = LiveFrame().Take(22).ToArray();
            Assert.Null(new DataDecoder(10).Decode(shortFrame.Append(Xor(shortFrame, 22)).ToArray()));
        }

        [Fact]
        public void FrameSplitOverTwoReadsDecodesOnceWhole()
        {
            IDataDecoder decoder = new NewDataDecoder();
            var frame = Frame(DataType.AD, LiveFrame());
            IDataDecoder legacy = new DataDecoder(15);
            var live = LiveFrame();

            // Nine bytes carry the header and the length of 6 + 33 + 1 = 40. The decoder returns
            // null and keeps those bytes until the rest arrives.
            Assert.Null(decoder.Decode(frame.Take(9).ToArray()));
            var whole = decoder.Decode(frame.Skip(9).ToArray()) as NewMattressData;
            // Twenty of the 33 legacy bytes likewise give null until the remaining 13 arrive.
            Assert.Null(legacy.Decode(live.Take(20).ToArray()));
            var legacyWhole = legacy.Decode(live.Skip(20).ToArray());

            Assert.IsType<DecodeADData>(whole.Data);
            Assert.IsType<DecodeADData>(legacyWhole);
            Assert.Equal(0, decoder.Buffer.Remaining);
        }
    }
}
