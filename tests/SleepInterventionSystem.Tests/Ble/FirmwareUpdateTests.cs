/*
 * Sends a random 95-byte firmware image to a simulated mattress as the update plugin's Encoder
 * wraps it into one update frame, split into 20-byte writes, then asks for the version and checks
 * both answers. Update sets up the simulated device, which reports V1.0 before an update and V2.0
 * after one. It then opens a BLE producer without reconnect and routes decoded Update and Version
 * answers into two completion sources through DataReceived. The spoil callback can alter the frame
 * before it is split. One test sends the frame intact and expects success and V2.0; the other
 * flips a byte and expects failure with V1.0 kept.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using BRARENEX.Standard.MattressUpdatePlugin;
using SelreLix.Core.IO;
using SelreLix.IO.Xamarin.BLE;
using Xunit;

namespace SleepInterventionSystem.Tests.Ble
{
    /// <summary>
    /// Firmware sent as the app sends it (BRARENEX.Standard.MattressUpdatePlugin's update frame in 20-byte writes) to the simulated
    /// mattress, which answers from the frame it receives.
    /// </summary>
    [Collection("App")]
    public class FirmwareUpdateTests
    {
        /// <summary>
        /// Runs the whole exchange against a fresh simulated device for the given MAC. It returns
        /// the update answer's success flag and the version reported afterwards. spoil changes the
        /// built frame in place before any chunk is sent.
        /// </summary>
        static async Task<(bool IsSucceed, string Version)> Update(string mac, Action<byte[]> spoil)
        {
            var device = new Dictionary<string, object> { ["Name"] = "TV-Mattress", ["MacAddress"] = mac, ["Version"] = "V1.0", ["UpdatedVersion"] = "V2.0" };
            // Disposing the simulator restores the device setting and deletes its folder, so it
            // must outlive the producer's Close below.
            using (new SimulatedMattress(device))
            {
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint(mac, true), new NewDataDecoder(), new NewDataEncoder()) { AutoReconnect = false };
                // RunContinuationsAsynchronously keeps the awaiting test code off the thread that
                // raises DataReceived. TrySetResult ignores any later answer of the same type.
                var answer = new TaskCompletionSource<DecodeUpdateData>(TaskCreationOptions.RunContinuationsAsynchronously);
                var version = new TaskCompletionSource<DecodeVersionData>(TaskCreationOptions.RunContinuationsAsynchronously);
                producer.DataReceived += (s, e) =>
                {
                    var data = (NewMattressData)e.Data;
                    if (data.DataType == DataType.Update) answer.TrySetResult((DecodeUpdateData)data.Data);
                    if (data.DataType == DataType.Version) version.TrySetResult((DecodeVersionData)data.Data);
                };
                Assert.True(await producer.Open());

                // Random(7) is seeded, so every run sends the same firmware bytes.
                var firmware = new byte[95];
                new Random(7).NextBytes(firmware);
                var pack = Encoder.GetUpdateDataPack(firmware);
                spoil(pack);
                // A 95-byte image gives a frame of 6 + 95 + 2 + 1 = 104 bytes. That is sent as
                // five 20-byte chunks and one of 4.
                for (int index = 0; index < pack.Length; index += 20)
                {
                    var chunk = new byte[Math.Min(20, pack.Length - index)];
                    Array.Copy(pack, index, chunk, 0, chunk.Length);
                    await producer.Send(new NewMattressData { DataType = DataType.Update, Data = new EncodeUpdateData { UpdateData = chunk } });
                }
                // The version is requested only after the update answer arrives. Within fails the
                // test if no answer comes in 10 seconds.
                var result = await SimulatedMattress.Within(answer);
                await producer.Send(new NewMattressData { DataType = DataType.Version, Data = new EncodeVersionData() });
                var after = await SimulatedMattress.Within(version);
                await producer.Close();
                return (result.IsSucceed, after.Version);
            }
        }

        [Fact]
        public async Task UpdateFrameIsAcknowledgedAndTheNewVersionReported()
        {
            var (succeed, version) = await Update("C0:11:22:33:45:01", pack => { });

            Assert.True(succeed);
            Assert.Equal("V2.0", version);
        }

        [Fact]
        public async Task SpoiledUpdateFrameIsAnsweredAsFailed()
        {
            // Byte 10 lies in the payload, which starts at byte 6, so the CRC and XOR already in
            // the frame no longer match it.
            var (succeed, version) = await Update("C0:11:22:33:45:02", pack => pack[10] ^= 0xFF);

            Assert.False(succeed);
            Assert.Equal("V1.0", version);
        }
    }
}
