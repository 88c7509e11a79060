using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using AndroidHost;
using SelreLix.Core.IO.BLE;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using Xunit;

namespace SleepInterventionSystem.Tests.Devices
{
    /// <summary>
    /// Starts the program for a user who signed in on an earlier run (the app's own code login and profile
    /// calls against the backend replacement), on the first launch of the version, so DeviceListPage opens.
    /// The simulated devices (SIS_BLE_DEVICES JSON and their frame file) are written into the test's own
    /// temp folder; what the stand-ins show (toasts, dialogs, loading) is kept to be looked at.
    /// </summary>
    internal sealed class DeviceStart : IDisposable
    {
        private const string Devices = "SIS_BLE_DEVICES";
        private static readonly Random Random = new Random();
        private readonly TextWriter _stdout;
        private readonly Shown _shown;
        private readonly string _folder;

        public Host Host { get; }
        public BackendServer Server { get; }

        /// <param name="devices">The simulated devices: Name, MacAddress, Version, DeviceId, ... as the README says;
        /// each gets the frame file.</param>
        /// <param name="boundMattress">A mattress bound on an earlier run (on the server and in the stored settings).</param>
        public DeviceStart(BackendServer server, Dictionary<string, object>[] devices, Dictionary<string, object> boundMattress = null)
        {
            Server = server;
            _folder = Path.Combine(Path.GetTempPath(), "sis-devices-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            File.WriteAllLines(Path.Combine(_folder, "frames.txt"), new[] { "# two mattress readings (AA 55, 15 values, XOR)",
                Convert.ToHexString(Ble.SimulatedMattress.Reading(16, 62, 0)), Convert.ToHexString(Ble.SimulatedMattress.Reading(15, 60, 0)) });
            foreach (var device in devices)
                device["FrameFile"] = "frames.txt";
            File.WriteAllText(Path.Combine(_folder, "devices.json"), JsonSerializer.Serialize(devices));
            Environment.SetEnvironmentVariable(Devices, Path.Combine(_folder, "devices.json"));
            while (Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.TryDequeue(out _)) { }
            while (Acr.UserDialogs.UserDialogs.QueuedChoices.TryDequeue(out _)) { }

            _stdout = Console.Out;
            _shown = new Shown(_stdout);
            Console.SetOut(_shown);
            string session = null;
            Host = AppDriver.Start(server, null, true, () => { SignIn(server, boundMattress); session = Settings.Instance.JSESSIONID; });
            // The start signs in again (login/login) in the background; a user taps once it has.
            Assert.True(Host.RunUntil(() => Settings.Instance.JSESSIONID != session, AppDriver.Timeout), "the start did not sign in again");
        }

        /// <summary>What the earlier run left: a session, a complete profile, the devices' settings.</summary>
        private static void SignIn(BackendServer server, Dictionary<string, object> boundMattress)
        {
            ServerAddress.Apply();
            string phone;
            lock (Random) phone = "137" + Random.Next(0, 100000000).ToString("D8");
            Settings.Instance.DeviceSettings = new List<DeviceSettings>();
            Settings.Instance.InitializeDeviceSettings();
            Task.Run(async () =>
            {
                Assert.Equal(WebAPIHelper.SUCCEED, (await WebAPIHelper.SendVCode(phone)).Code);
                var login = await WebAPIHelper.VCodeLogin(phone, server.CodeSentTo(phone), "Android", "13", "Google", "Pixel");
                Assert.True(string.IsNullOrEmpty(login.Message), login.Message);
                var info = await WebAPIHelper.UpdateUserInfo(Settings.Instance.UUID, "测试", Gender.Male, new DateTime(1990, 1, 1), AddressHelper.GetAddressCode("大城市"));
                Assert.True(string.IsNullOrEmpty(info.Message), info.Message);
                if (boundMattress != null)
                {
                    var bound = await WebAPIHelper.BindMattress(Settings.Instance.UUID, (string)boundMattress["DeviceId"], (string)boundMattress["MacAddress"],
                        (string)boundMattress["DeviceId"], (string)boundMattress["Version"]);
                    Assert.True(string.IsNullOrEmpty(bound.Message), bound.Message);
                }
            }).Wait();
            if (boundMattress != null)
            {
                var mattress = Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress);
                var mac = (string)boundMattress["MacAddress"];
                mattress.UUID = (string)boundMattress["DeviceId"];
                mattress.CurrentVersion = (string)boundMattress["Version"];
                mattress.LatestVersion = "2.0.0";
                Settings.Instance.UpdateDeviceSettings(mattress, new BLEEndPoint
                {
                    DeviceGuid = "00000000-0000-0000-0000-" + mac.Replace(":", "").ToLowerInvariant(),
                    MacAddress = mac,
                    Name = (string)boundMattress["Name"],
                });
            }
        }

        /// <summary>Pumps until the stand-ins have shown <paramref name="text"/> (a toast, dialog or loading line).</summary>
        public bool WaitShown(string text, TimeSpan? timeout = null) => Host.RunUntil(() => _shown.Saw(text), timeout ?? AppDriver.Timeout);

        public bool Saw(string text) => _shown.Saw(text);

        public string Lines => _shown.Text;

        /// <summary>The server's record of a mattress (GET /test/mattress): owner and firmware version.</summary>
        public JsonElement Mattress(string id)
        {
            using var client = new HttpClient();
            var json = client.GetStringAsync($"{Server.Address}/test/mattress?mattressId={id}").Result;
            return JsonDocument.Parse(json).RootElement.GetProperty("data");
        }

        public void Dispose()
        {
            try { Host.Stop(); }
            finally
            {
                Console.SetOut(_stdout);
                Environment.SetEnvironmentVariable(Devices, null);
                Android.Bluetooth.BluetoothAdapter.DefaultAdapter.StaysOff = false;
                Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Enable();
                // The next start begins without this one's devices.
                Settings.Instance.DeviceSettings = new List<DeviceSettings>();
                try { Directory.Delete(_folder, true); } catch (IOException) { }
            }
        }

        /// <summary>Standard output, kept as it is written through.</summary>
        private sealed class Shown : TextWriter
        {
            private readonly TextWriter _out;
            private readonly StringBuilder _text = new StringBuilder();

            public Shown(TextWriter output) { _out = output; }

            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value) { lock (_text) _text.Append(value); _out.Write(value); }

            public override void Write(string value) { lock (_text) _text.Append(value); _out.Write(value); }

            public override void WriteLine(string value) => Write(value + Environment.NewLine);

            public bool Saw(string text) { lock (_text) return _text.ToString().Contains(text); }

            public string Text { get { lock (_text) return _text.ToString(); } }
        }
    }
}
