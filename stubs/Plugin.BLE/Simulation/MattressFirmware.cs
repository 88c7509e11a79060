// Stand-in for the Plugin.BLE package (not the package itself): what a simulated mattress does
// with the bytes written to it. Frames in both directions are
//   AA BB | length (2 bytes, big-endian, whole frame) | command | 00 | payload | XOR of all before.
// It answers a version request (10) with its version, a device-id request (19) with its 12-byte
// id, a whole firmware-update frame (0A, payload = firmware + CRC-16/A low byte first) with one
// byte (0 = done) and a motor command (0C) with 01. Written here from the byte protocol, apart
// from the app's codecs.
using System;
using System.Collections.Generic;
using System.Text;

namespace Plugin.BLE.Simulation
{
    internal class MattressFirmware
    {
        const byte Version = 0x10;
        const byte DeviceId = 0x19;
        const byte Update = 0x0A;
        const byte Motor = 0x0C;
        const int Overhead = 7;

        readonly List<byte> _received = new List<byte>();
        readonly SimulatedDeviceSettings _settings;

        /// <summary>Changes after a successful update when UpdatedVersion is given.</summary>
        public string CurrentVersion { get; private set; }

        public MattressFirmware(SimulatedDeviceSettings settings)
        {
            _settings = settings;
            CurrentVersion = settings.Version ?? string.Empty;
        }

        /// <summary>Forgets a half-received frame (the link dropped).</summary>
        public void Reset()
        {
            lock (_received)
            {
                _received.Clear();
            }
        }

        /// <summary>Takes written bytes; gives back the frames to answer with.</summary>
        public List<byte[]> Receive(byte[] written)
        {
            var answers = new List<byte[]>();
            lock (_received)
            {
                _received.AddRange(written);
                while (true)
                {
                    var start = FindHeader();
                    if (start < 0)
                    {
                        // keep a trailing AA that may begin the next header
                        var keep = _received.Count > 0 && _received[_received.Count - 1] == 0xAA ? 1 : 0;
                        _received.RemoveRange(0, _received.Count - keep);
                        break;
                    }
                    _received.RemoveRange(0, start);
                    if (_received.Count < 4)
                    {
                        break;
                    }
                    var length = (_received[2] << 8) | _received[3];
                    if (length < Overhead)
                    {
                        _received.RemoveAt(0);
                        continue;
                    }
                    if (_received.Count < length)
                    {
                        break;
                    }
                    var frame = _received.GetRange(0, length).ToArray();
                    byte xor = 0;
                    for (int i = 0; i < length - 1; i++)
                    {
                        xor ^= frame[i];
                    }
                    var command = frame[4];
                    if (xor != frame[length - 1] && command != Update)
                    {
                        _received.RemoveAt(0);
                        continue;
                    }
                    _received.RemoveRange(0, length);
                    var payload = new byte[length - Overhead];
                    Array.Copy(frame, 6, payload, 0, payload.Length);
                    var answer = Answer(command, payload, xor == frame[length - 1]);
                    if (answer != null)
                    {
                        answers.Add(answer);
                    }
                }
            }
            return answers;
        }

        byte[] Answer(byte command, byte[] payload, bool xorValid)
        {
            switch (command)
            {
                case Version:
                    return Frame(Version, Encoding.UTF8.GetBytes(CurrentVersion));
                case DeviceId:
                    var id = new byte[12];
                    var given = SimulatedDeviceSettings.ParseHex(_settings.DeviceId) ?? new byte[0];
                    Array.Copy(given, 0, id, 0, Math.Min(given.Length, id.Length));
                    return Frame(DeviceId, id);
                case Update:
                    var valid = xorValid && payload.Length >= 2 && CrcValid(payload);
                    var result = valid ? (byte)_settings.UpdateAnswer : (byte)1;
                    if (result == 0 && !string.IsNullOrEmpty(_settings.UpdatedVersion))
                    {
                        CurrentVersion = _settings.UpdatedVersion;
                    }
                    Console.WriteLine($"[Plugin.BLE stand-in] {_settings.Name}: firmware update of {Math.Max(payload.Length - 2, 0)} bytes answered {result}");
                    return Frame(Update, new[] { result });
                case Motor:
                    return Frame(Motor, new byte[] { 1 });
                default:
                    return null;
            }
        }

        int FindHeader()
        {
            for (int i = 0; i + 1 < _received.Count; i++)
            {
                if (_received[i] == 0xAA && _received[i + 1] == 0xBB)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>The last two payload bytes are the CRC-16/A (ISO 14443-3) of the rest.</summary>
        static bool CrcValid(byte[] payload)
        {
            ushort crc = 0x6363;
            for (int i = 0; i < payload.Length - 2; i++)
            {
                crc ^= payload[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
                }
            }
            return payload[payload.Length - 2] == (byte)crc && payload[payload.Length - 1] == (byte)(crc >> 8);
        }

        static byte[] Frame(byte command, byte[] payload)
        {
            var frame = new byte[Overhead + payload.Length];
            frame[0] = 0xAA;
            frame[1] = 0xBB;
            frame[2] = (byte)(frame.Length >> 8);
            frame[3] = (byte)frame.Length;
            frame[4] = command;
            frame[5] = 0x00;
            Array.Copy(payload, 0, frame, 6, payload.Length);
            byte xor = 0;
            for (int i = 0; i < frame.Length - 1; i++)
            {
                xor ^= frame[i];
            }
            frame[frame.Length - 1] = xor;
            return frame;
        }
    }
}
