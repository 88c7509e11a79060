using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using SelreLix.Core.IO.BLE;

namespace SleepInterventionSystem.Tests.Ble
{
    /// <summary>
    /// Names simulated devices to the BLE stand-in through its setting (SIS_BLE_DEVICES, a JSON
    /// file in a temporary folder) and takes the setting away again.
    /// </summary>
    internal sealed class SimulatedMattress : IDisposable
    {
        public const string Variable = "SIS_BLE_DEVICES";
        readonly string _folder;
        readonly string _previous;

        /// <summary>
        /// A device's "Frames" (byte[][]) go to a frame file beside the setting, named in its
        /// "FrameFile".
        /// </summary>
        public SimulatedMattress(params Dictionary<string, object>[] devices)
        {
            _previous = Environment.GetEnvironmentVariable(Variable);
            _folder = Path.Combine(Path.GetTempPath(), "sis-ble-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            for (int i = 0; i < devices.Length; i++)
            {
                if (devices[i].TryGetValue("Frames", out var frames))
                {
                    var name = $"frames{i}.txt";
                    File.WriteAllLines(Path.Combine(_folder, name), ((byte[][])frames).Select(f => Convert.ToHexString(f)));
                    devices[i].Remove("Frames");
                    devices[i]["FrameFile"] = name;
                }
            }
            var file = Path.Combine(_folder, "devices.json");
            File.WriteAllText(file, JsonSerializer.Serialize(devices));
            Environment.SetEnvironmentVariable(Variable, file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(Variable, _previous);
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// A mattress endpoint with the channels the app stores for it (notify FFE0/FFE4, write
        /// FFE5/FFE9).
        /// </summary>
        public static BLEEndPoint EndPoint(string mac, bool writable)
        {
            var endPoint = new BLEEndPoint
            {
                DeviceGuid = "00000000-0000-0000-0000-" + mac.Replace(":", "").ToLowerInvariant(),
                MacAddress = mac,
                NotifyCharacteristicEndPoint = new List<CharacteristicEndPoint> {
                    new CharacteristicEndPoint { ServiceGuid = Guid.Parse("0000ffe0-0000-1000-8000-00805f9b34fb"), CharacteristicGuid = Guid.Parse("0000ffe4-0000-1000-8000-00805f9b34fb") } },
            };
            if (writable)
            {
                endPoint.WriteCharacteristicEndPoint = new List<CharacteristicEndPoint> {
                    new CharacteristicEndPoint { ServiceGuid = Guid.Parse("0000ffe5-0000-1000-8000-00805f9b34fb"), CharacteristicGuid = Guid.Parse("0000ffe9-0000-1000-8000-00805f9b34fb") } };
            }
            return endPoint;
        }

        /// <summary>
        /// A legacy mattress reading (AA 55, 15 two-byte values, XOR) of the given breathing and
        /// heart rate, made from the layout the mattress uses.
        /// </summary>
        public static byte[] Reading(int breathing, int heartRate, int bodyMovement)
        {
            var frame = new byte[33];
            frame[0] = 0xAA;
            frame[1] = 0x55;
            var b = breathing * 89;
            frame[20] = (byte)(0xFF - b / 100);
            frame[21] = (byte)(b % 100);
            var h = heartRate * 67;
            frame[22] = (byte)(0xFF - h / 100);
            frame[23] = (byte)(h % 100);
            frame[28] = (byte)(bodyMovement >> 8);
            frame[29] = (byte)bodyMovement;
            for (int i = 0; i < frame.Length - 1; i++)
            {
                frame[frame.Length - 1] ^= frame[i];
            }
            return frame;
        }

        public static async Task<T> Within<T>(TaskCompletionSource<T> source, int seconds = 10)
        {
            return await source.Task.WaitAsync(TimeSpan.FromSeconds(seconds));
        }
    }
}
