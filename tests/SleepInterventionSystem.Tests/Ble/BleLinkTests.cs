/*
 * Exercises the BLE scan manager and BLEDataProducer against SimulatedMattress, whose using block
 * sets up the devices described by the dictionaries that Device builds. The tests cover the scan
 * and the app's name filter, decoding of reading frames, version and device id requests chained
 * off the Opened event, a failed open, and reconnects after a dropped link. Most tests wait on a
 * TaskCompletionSource completed from event handlers, bounded by SimulatedMattress.Within, and
 * close any producer that opened before the simulation is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;
using SelreLix.IO.Xamarin.BLE;
using Xunit;

namespace SleepInterventionSystem.Tests.Ble
{
    /// <summary>
    /// The BLE libraries as the app uses them, over the stand-in radio and its simulated mattress.
    /// </summary>
    [Collection("App")]
    public class BleLinkTests
    {
        static Dictionary<string, object> Device(string name, string mac, params (string, object)[] values)
        {
            // Name and MacAddress are set first; the extra pairs are added afterwards, and a key
            // repeated among them overwrites its earlier value.
            var device = new Dictionary<string, object> { ["Name"] = name, ["MacAddress"] = mac };
            foreach (var (key, value) in values)
            {
                device[key] = value;
            }
            return device;
        }

        /// <summary>The app's mattress filter: names starting with "tv" or "eh".</summary>
        static bool IsMattress(BLEEndPoint s) => new[] { "tv", "eh" }.Any(f => !string.IsNullOrEmpty(s.Name) && s.Name.Trim().ToLower().StartsWith(f));

        static async Task<List<BLEEndPoint>> Scan()
        {
            // A one-second timeout keeps each scan short; its elapsed event ends the wait below.
            var manager = new BLEDataProducerManager { TimeOut = TimeSpan.FromSeconds(1) };
            var found = new List<BLEEndPoint>();
            // Continuations run asynchronously, so the awaiting test does not resume inside the
            // event handler.
            var timeout = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The lock stops overlapping handler calls from corrupting the list.
            manager.SessionUpdated += (s, e) => { lock (found) found.Add((BLEEndPoint)e.Session); };
            manager.ScanTimeoutElapsed += (s, e) => timeout.TrySetResult(true);
            // StartScanAsync returns null when the scan starts.
            Assert.Null(await manager.StartScanAsync());
            await SimulatedMattress.Within(timeout);
            return found;
        }

        [Fact]
        public async Task ScanFindsTheMattressByTheAppsNameFilter()
        {
            using (new SimulatedMattress(Device("TV-Mattress", "C0:11:22:33:44:01"), Device("Band-X", "C0:11:22:33:44:02")))
            {
                var found = await Scan();

                // The scan reports every device, and the name filter applied afterwards leaves the
                // single mattress.
                Assert.Equal(2, found.Count);
                var mattress = Assert.Single(found, IsMattress);
                Assert.Equal("C0:11:22:33:44:01", mattress.MacAddress);
                // The guid is the MAC address in lower case without colons, zero-padded in front:
                // C0:11:22:33:44:01 gives ...-c01122334401.
                Assert.Equal("00000000-0000-0000-0000-c01122334401", mattress.DeviceGuid);
            }
        }

        [Fact]
        public async Task ScanWithoutDevicesEndsByTimeoutWithNone()
        {
            using (new SimulatedMattress())
            {
                // With no devices the scan runs out its timeout and returns nothing.
                Assert.Empty(await Scan());
            }
        }

        [Fact]
        public async Task OpenedProducerDecodesReadingsFromTheFrameFile()
        {
            // Two frames; the asserts below read Reading's arguments back as breathing, heart rate
            // and body movement.
            var frames = new[] { SimulatedMattress.Reading(16, 60, 5), SimulatedMattress.Reading(18, 72, 0) };
            using (new SimulatedMattress(Device("TV-Mattress", "C0:11:22:33:44:03", ("Frames", frames), ("IntervalMs", 50))))
            {
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint("C0:11:22:33:44:03", false), new DataDecoder(15));
                var readings = new List<DecodeADData>();
                var two = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                producer.DataReceived += (s, e) =>
                {
                    lock (readings)
                    {
                        readings.Add((DecodeADData)e.Data);
                        // Completes once exactly two readings are in; the count is checked inside
                        // the lock.
                        if (readings.Count == 2) two.TrySetResult(true);
                    }
                };

                Assert.True(await producer.Open());
                Assert.Equal(DataProducerState.Connected, producer.State);
                await SimulatedMattress.Within(two);
                await producer.Close();

                // Only the first two are compared, since more frames can arrive before Close.
                Assert.Equal(new[] { 16, 18 }, readings.Take(2).Select(r => r.Breathing));
                Assert.Equal(new[] { 60, 72 }, readings.Take(2).Select(r => r.HeartRate));
                Assert.Equal(5, readings[0].BodyMovement);
                // Close leaves the producer Disconnected.
                Assert.Equal(DataProducerState.Disconnected, producer.State);
            }
        }

        [Fact]
        public async Task VersionAndDeviceIdRequestsComeBackDecoded()
        {
            using (new SimulatedMattress(Device("TV-Mattress", "C0:11:22:33:44:04", ("Version", "V1.0.3"), ("DeviceId", "0102030405060708090A0B0C"))))
            {
                // AutoReconnect is off so that a drop would not reopen the link during the test.
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint("C0:11:22:33:44:04", true), new NewDataDecoder(), new NewDataEncoder()) { AutoReconnect = false };
                var version = new TaskCompletionSource<DecodeVersionData>(TaskCreationOptions.RunContinuationsAsynchronously);
                var id = new TaskCompletionSource<DecodeDeviceIDData>(TaskCreationOptions.RunContinuationsAsynchronously);
                // The version request goes out as soon as the link opens.
                producer.Opened += (s, e) => ((IDataProducer)s).Send(new NewMattressData { DataType = DataType.Version, Data = new EncodeVersionData() });
                producer.DataReceived += (s, e) =>
                {
                    var data = (NewMattressData)e.Data;
                    if (data.DataType == DataType.Version)
                    {
                        // The version reply triggers the device id request, so the two answers
                        // arrive in sequence.
                        version.TrySetResult((DecodeVersionData)data.Data);
                        ((IDataProducer)s).Send(new NewMattressData { DataType = DataType.DeviceID });
                    }
                    else if (data.DataType == DataType.DeviceID)
                    {
                        id.TrySetResult((DecodeDeviceIDData)data.Data);
                    }
                };

                Assert.True(await producer.Open());

                Assert.Equal("V1.0.3", (await SimulatedMattress.Within(version)).Version);
                // BitConverter writes the bytes as dash-separated hex such as 01-02-03; removing
                // the dashes gives the string set on the device.
                Assert.Equal("0102030405060708090A0B0C", BitConverter.ToString((await SimulatedMattress.Within(id)).UID).Replace("-", ""));
                await producer.Close();
            }
        }

        [Fact]
        public async Task OpenFailsWhenTheDeviceIsAbsent()
        {
            using (new SimulatedMattress())
            {
                // A two-second timeout bounds the failing open.
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint("C0:11:22:33:44:05", true), new NewDataDecoder(), new NewDataEncoder()) { AutoReconnect = false, TimeOut = TimeSpan.FromSeconds(2) };
                var caught = 0;
                producer.ExceptionCaught += (s, e) => caught++;

                Assert.False(await producer.Open());
                Assert.Equal(DataProducerState.Disconnected, producer.State);
                // The failure is reported exactly once through ExceptionCaught.
                Assert.Equal(1, caught);
            }
        }

        [Fact]
        public async Task DroppedLinkReconnectsWhenAutoReconnectIsOn()
        {
            var frames = new[] { SimulatedMattress.Reading(16, 60, 0) };
            // The device drops the link after two frames, which forces a reconnect.
            using (new SimulatedMattress(Device("TV-Mattress", "C0:11:22:33:44:06", ("Frames", frames), ("IntervalMs", 50), ("DropAfterFrames", 2))))
            {
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint("C0:11:22:33:44:06", false), new DataDecoder(15))
                {
                    ReconnectInterval = TimeSpan.FromMilliseconds(100),
                    MaxReconnectTime = 3,
                };
                var opened = 0;
                var closed = 0;
                var reopened = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                producer.Closed += (s, e) => closed++;
                // The second Opened event is the reconnect.
                producer.Opened += (s, e) => { if (++opened == 2) reopened.TrySetResult(true); };

                Assert.True(await producer.Open());
                await SimulatedMattress.Within(reopened);
                await producer.Close();

                // At least the drop and the final Close each raised Closed.
                Assert.True(closed >= 2);
            }
        }

        [Fact]
        public async Task ReconnectGivesUpWithReconnectFailed()
        {
            var frames = new[] { SimulatedMattress.Reading(16, 60, 0) };
            // With Connections at 1 and two reconnect tries allowed, the test expects the attempts
            // to end in ReconnectFailed.
            using (new SimulatedMattress(Device("TV-Mattress", "C0:11:22:33:44:07", ("Frames", frames), ("IntervalMs", 50), ("DropAfterFrames", 2), ("Connections", 1))))
            {
                var producer = new BLEDataProducer(SimulatedMattress.EndPoint("C0:11:22:33:44:07", false), new DataDecoder(15))
                {
                    ReconnectInterval = TimeSpan.FromMilliseconds(100),
                    MaxReconnectTime = 2,
                };
                var failed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                // The wait completes on the first ReconnectFailed state.
                producer.StateChanged += (s, e) => { if (e.State == DataProducerState.ReconnectFailed) failed.TrySetResult(true); };

                Assert.True(await producer.Open());
                await SimulatedMattress.Within(failed);

                Assert.Equal(DataProducerState.ReconnectFailed, producer.State);
                await producer.Close();
            }
        }
    }
}
