using System;
using System.Linq;
using SelreLix.Core.Services;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.Views;
using Xunit;

namespace SleepInterventionSystem.Tests.Push
{
    /// <summary>What App.OnInitialized does once the first page is up: the usage records, reports and error logs kept on the
    /// phone sent and cleared, the app update asked for (a newer build starts the APK download through SleepInterventionSystem.Droid's DownloadService1),
    /// the mattress firmware checked.</summary>
    [Collection("App")]
    public sealed class StartSyncTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public StartSyncTests(BackendServer server) { _server = server; }

        private static void BindMattress(string version)
        {
            var mattress = Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress);
            mattress.UUID = "M-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            mattress.CurrentVersion = version;
            mattress.LatestVersion = version;
            Settings.Instance.SaveDeviceSettings();
        }

        [Fact]
        public void StartSendsWhatWasKeptChecksForUpdatesAndDownloadsANewerBuild()
        {
            var account = AppDriver.SignUp(_server);
            var uuid = account.Uuid;
            var host = AppDriver.StartSignedIn(_server, account);
            string root;
            try
            {
                host.WaitFor<HomePage>();
                root = Android.Runtime.StandInSystem.DataRoot;
                // What a night leaves when it cannot be sent: a usage record, a report of 30 minutes and an error log.
                DbContext.Instance.Initialize().Wait();
                DbContext.Instance.AddAppUserRecord(new AppUserRecord { user_uuid = uuid, sleep_type = 2, start_time = 1700000000000, user_time = 30, scheme_list = "[]" }).Wait();
                var start = DateTime.Now.AddMinutes(-40);
                DbContext.Instance.AddMattressReport(new MattressReport { user_uuid = uuid, mattress_id = "report-of-" + uuid, start_time = start, end_time = start.AddMinutes(30) }).Wait();
                App.LogService.WriteError(new InvalidOperationException("蓝牙连接断开 " + uuid), "StartSyncTests");
            }
            finally { host.Settle(); }

            // The next start on the same phone, with an older build than the server's and a mattress on older firmware.
            Environment.SetEnvironmentVariable("SIS_APP_BUILD", "0");
            using var output = new PhoneScreen();
            host = AppDriver.StartSignedIn(_server, account, () => BindMattress("V1.0.3"), root: root);
            try
            {
                host.WaitFor<HomePage>();
                host.WaitReceived(_server, "userRecords", r => r.Contains(uuid));
                host.WaitReceived(_server, "reports", r => r.Contains("report-of-" + uuid));
                host.WaitReceived(_server, "errorLogs", l => l.Contains("蓝牙连接断开 " + uuid));
                Assert.True(host.RunUntil(() => output.Lines.Any(l => l.StartsWith("[update]") && l.Contains(_server.Address + "/apk/esleep.apk")), AppDriver.Timeout), "no APK download started");
                var download = Com.Azhon.Appupdate.Manager.DownloadManager.GetInstance(null);
                Assert.Equal("com.hc.sleepintervention.apk", download.ApkName);
                Assert.Equal(1, download.ApkVersionCode);
                Assert.True(host.RunUntil(() => Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress).LatestVersion == "2.0.0", AppDriver.Timeout), "the firmware was not checked");

                // Sent means cleared: no record or log left; the report is kept, marked sent.
                Assert.Empty(DbContext.Instance.GetAppUserRecords().Result.Where(r => r.user_uuid == uuid));
                Assert.True(DbContext.Instance.GetMattressReports().Result.Single(r => r.user_uuid == uuid).HasUpload);
                Assert.DoesNotContain(App.LogService.GetLogs(LogLevel.Error) ?? Enumerable.Empty<string>(), l => l.Contains(uuid));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SIS_APP_BUILD", null);
                host.Settle();
            }
        }

        [Fact]
        public void SameBuildAsTheServersStartsNoDownload()
        {
            var account = AppDriver.SignUp(_server);
            using var output = new PhoneScreen();
            var host = AppDriver.StartSignedIn(_server, account, () => Environment.SetEnvironmentVariable("SIS_APP_BUILD", "1"));
            try
            {
                host.WaitFor<HomePage>();
                host.Pump(TimeSpan.FromSeconds(2));
                Assert.DoesNotContain(output.Lines, l => l.StartsWith("[update]"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SIS_APP_BUILD", null);
                host.Settle();
            }
        }
    }
}
