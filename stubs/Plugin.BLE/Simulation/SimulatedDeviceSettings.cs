// Stand-in for the Plugin.BLE package (not the package itself): the setting that names the
// simulated devices the stand-in radio finds.
//
// SIS_BLE_DEVICES holds either the path of a JSON file or the JSON itself: an array of devices,
//   [ { "Name": "TV-Mattress", "MacAddress": "C0:11:22:33:44:55", "Version": "V1.0.3",
//       "DeviceId": "0102030405060708090A0B0C", "FrameFile": "frames.txt", "IntervalMs": 1000 } ]
// Name        advertised name (the app keeps names starting with "tv" or "eh" for a mattress).
// MacAddress  address; the device's Guid is 00000000-0000-0000-0000-<address digits>, as on Android.
// Rssi        signal strength shown while scanning (default -60).
// Version     firmware version the device answers a version request (0x10) with.
// DeviceId    12 bytes in hex the device answers a device-id request (0x19) with.
// FrameFile   frames (hex, one per line, '#' starts a comment) sent as notifications once the
//             app listens; a relative path is taken from the JSON file's folder.
// IntervalMs  pace of those frames (default 1000); Loop (default true) starts over at the end.
// UpdateAnswer   byte answered to a whole firmware-update frame (0x0A) whose checks pass
//                (default 0 = success); a frame failing its XOR or CRC is answered 1.
// UpdatedVersion version the device reports after a successful update (default: unchanged).
// DropAfterFrames the link drops after this many frames on each connection (default 0: never).
// Connections  connections the device accepts, then it is gone (default 0: no limit).
// The setting is read at every scan and connect; unset, the radio finds no device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Plugin.BLE.Simulation
{
    public class SimulatedDeviceSettings
    {
        public const string VariableName = "SIS_BLE_DEVICES";

        public string Name { get; set; }
        public string MacAddress { get; set; }
        public int Rssi { get; set; } = -60;
        public string Version { get; set; } = string.Empty;
        public string DeviceId { get; set; }
        public string FrameFile { get; set; }
        public int IntervalMs { get; set; } = 1000;
        public bool Loop { get; set; } = true;
        public int UpdateAnswer { get; set; }
        public string UpdatedVersion { get; set; }
        public int DropAfterFrames { get; set; }
        public int Connections { get; set; }

        /// <summary>The JSON the entry was read from, to tell a changed setting.</summary>
        internal string Source { get; set; }

        /// <summary>Folder a relative FrameFile is taken from.</summary>
        internal string BaseDirectory { get; set; }

        internal Guid Id
        {
            get
            {
                var digits = (MacAddress ?? string.Empty).Replace(":", "").Replace("-", "");
                digits = digits.Length > 12 ? digits.Substring(digits.Length - 12) : digits.PadLeft(12, '0');
                return Guid.Parse("00000000-0000-0000-0000-" + digits);
            }
        }

        internal static List<SimulatedDeviceSettings> Load()
        {
            var list = new List<SimulatedDeviceSettings>();
            var value = Environment.GetEnvironmentVariable(VariableName);
            if (string.IsNullOrWhiteSpace(value))
            {
                return list;
            }
            string json;
            string baseDirectory;
            var trimmed = value.TrimStart();
            if (trimmed.StartsWith("[") || trimmed.StartsWith("{"))
            {
                json = value;
                baseDirectory = Directory.GetCurrentDirectory();
            }
            else
            {
                if (!File.Exists(value))
                {
                    Console.Error.WriteLine($"[Plugin.BLE stand-in] {VariableName}: no file {value}");
                    return list;
                }
                json = File.ReadAllText(value);
                baseDirectory = Path.GetDirectoryName(Path.GetFullPath(value));
            }
            using (var document = JsonDocument.Parse(json))
            {
                foreach (var element in document.RootElement.EnumerateArray())
                {
                    var source = element.GetRawText();
                    var settings = JsonSerializer.Deserialize<SimulatedDeviceSettings>(source, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
                    if (settings == null || string.IsNullOrEmpty(settings.Name))
                    {
                        continue;
                    }
                    settings.Source = source;
                    settings.BaseDirectory = baseDirectory;
                    list.Add(settings);
                }
            }
            return list;
        }

        internal List<byte[]> LoadFrames()
        {
            var frames = new List<byte[]>();
            if (string.IsNullOrEmpty(FrameFile))
            {
                return frames;
            }
            var path = Path.IsPathRooted(FrameFile) ? FrameFile : Path.Combine(BaseDirectory ?? string.Empty, FrameFile);
            if (!File.Exists(path))
            {
                Console.Error.WriteLine($"[Plugin.BLE stand-in] {Name}: no frame file {path}");
                return frames;
            }
            foreach (var line in File.ReadAllLines(path))
            {
                var text = line;
                var comment = text.IndexOf('#');
                if (comment >= 0)
                {
                    text = text.Substring(0, comment);
                }
                var bytes = ParseHex(text);
                if (bytes != null && bytes.Length > 0)
                {
                    frames.Add(bytes);
                }
            }
            return frames;
        }

        internal static byte[] ParseHex(string text)
        {
            if (text == null)
            {
                return null;
            }
            var digits = text.Replace(" ", "").Replace("\t", "").Replace("-", "").Replace(":", "").Replace(",", "");
            if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                digits = digits.Substring(2);
            }
            try
            {
                return Convert.FromHexString(digits);
            }
            catch (FormatException)
            {
                Console.Error.WriteLine($"[Plugin.BLE stand-in] not hex: {text}");
                return null;
            }
        }
    }
}
