/*
 * The plugin's Encoder builds version, device-id, motor and update frames, and these tests check
 * the bytes against the layout given in the class summary. For each frame, Xor recomputes the
 * trailing check byte.
 */
using System.Linq;
using Xunit;
using Encoder = BRARENEX.Standard.MattressUpdatePlugin.Encoder;

namespace SleepInterventionSystem.Tests.Libraries
{
    /// <summary>BRARENEX.Standard.MattressUpdatePlugin's frame builders that the app does not call: header AA BB, big-endian length, command, reserved, payload, XOR.</summary>
    public class MattressFrameBuilderTests
    {
        /// <summary>
        /// XOR of every byte except the last, starting from zero. For AA BB 00 07 19 00 it gives
        /// 0x11, then 0x16, then 0x0F, which must equal the final byte.
        /// </summary>
        static byte Xor(byte[] frame) => frame.Take(frame.Length - 1).Aggregate((byte)0, (x, b) => (byte)(x ^ b));

        [Fact]
        public void VersionQueryFrame()
        {
            var frame = Encoder.GetVersionDataPack();

            // The length bytes 00 09 equal the whole frame length of 9, so the header and the
            // check byte are counted.
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x09, 0x10, 0x00, 0x00, 0x00 }, frame.Take(8));
            Assert.Equal(9, frame.Length);
            Assert.Equal(Xor(frame), frame[8]);
        }

        [Fact]
        public void DeviceIdQueryFrame()
        {
            var frame = Encoder.GetDeviceIdDataPack();

            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x07, 0x19, 0x00 }, frame.Take(6));
            Assert.Equal(7, frame.Length);
            Assert.Equal(Xor(frame), frame[6]);
        }

        [Fact]
        public void MotorFrameCarriesTheActionFlag()
        {
            var open = Encoder.GetMotorDataPack(1);
            var close = Encoder.GetMotorDataPack(0);

            // Byte 6 carries the motor argument (1 here, 0 for close), and the length 8 includes
            // the check byte.
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x08, 0x0C, 0x00, 0x01 }, open.Take(7));
            Assert.Equal(8, open.Length);
            Assert.Equal(Xor(open), open[7]);
            Assert.Equal(0x00, close[6]);
            Assert.Equal(Xor(close), close[7]);
        }

        [Fact]
        public void UpdateFrameOverTheLengthFieldIsRefused()
        {
            // 6 + payload + 2 CRC + 1 XOR must fit the ushort length: 65526 bytes is the most.
            Assert.Equal(65535, Encoder.GetUpdateDataPack(new byte[65526]).Length);
            // One payload byte more would overflow the length field, so the builder returns null
            // instead of a frame.
            Assert.Null(Encoder.GetUpdateDataPack(new byte[65527]));
        }
    }
}
