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
        private readonly Ble.SimulatedMattress _devices;

        public Host Host { get; }
        public BackendServer Server { get; }
        /// <summary>What the stand-ins show (toasts, dialogs, loading).</summary>
        public PhoneScreen Screen { get; }

        /// <param name="devices">The simulated devices: Name, MacAddress, Version, DeviceId, ... as the README says;
        /// each gets the frame file.</param>
        /// <param name="boundMattress">A mattress bound on an earlier run (on the server and in the stored settings).</param>
        public DeviceStart(BackendServer server, Dictionary<string, object>[] devices, Dictionary<string, object> boundMattress = null)
        {
            Server = server;
            // Two mattress readings each.
            foreach (var device in devices)
                device["Frames"] = new[] { Ble.SimulatedMattress.Reading(16, 62, 0), Ble.SimulatedMattress.Reading(15, 60, 0) };
            _devices = new Ble.SimulatedMattress(devices);
            while (Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.TryDequeue(out _)) { }
            while (Acr.UserDialogs.UserDialogs.QueuedChoices.TryDequeue(out _)) { }

            Screen = new PhoneScreen();
            string session = null;
            Host = AppDriver.Start(server, null, true, () => { SignIn(server, boundMattress); session = Settings.Instance.JSESSIONID; });
            // The start signs in again (login/login) in the background; a user taps once it has.
            Assert.True(Host.RunUntil(() => Settings.Instance.JSESSIONID != session, AppDriver.Timeout), "the start did not sign in again");
        }

        /// <summary>What the earlier run left: a session, a complete profile, the devices' settings.</summary>
        private static void SignIn(BackendServer server, Dictionary<string, object> boundMattress)
        {
            ServerAddress.Apply();
            var phone = AppDriver.NewPhone();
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
                Screen.Dispose();
                _devices.Dispose();
                Android.Bluetooth.BluetoothAdapter.DefaultAdapter.StaysOff = false;
                Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Enable();
                // The next start begins without this one's devices.
                Settings.Instance.DeviceSettings = new List<DeviceSettings>();
            }
        }
    }
}
