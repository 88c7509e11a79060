/*
 * Runs monitoring sessions on InterventionPage, set up through Night: a server account, a bound
 * simulated mattress and a started app host. StartMonitoring switches the page to monitoring mode
 * and starts a session. EarlierNight builds a report for the previous night, which tests put in
 * SQLite as a report still waiting for upload. The tests cover readings reaching the server,
 * ending with a long press, the report fill and the waiting upload. They also cover an offline
 * start followed by an online start that sends the kept report, sleep hours across midnight
 * computed by MattressReportSaver alone, and a sign-in elsewhere that stops the session. Each test
 * stops its host in finally, so the next test in the "App" collection starts with no app running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Media;
using AndroidHost;
using ESleep.DAL;
using Newtonsoft.Json;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Effects;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Sessions
{
    /// <summary>
    /// Sleep monitoring only ("睡眠监测"), ending a session with the long press on "长按结束", the report upload
    /// (and a failed one sent at the next start), and a session interrupted by a sign-in elsewhere.
    /// </summary>
    [Collection("App")]
    public sealed class MonitorSessionTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public MonitorSessionTests(BackendServer server) { _server = server; }

        /// <summary>The top-right switch, then "健康监测": a monitoring session (no membership needed).</summary>
        private static void StartMonitoring(Host host)
        {
            var page = Night.Page(host);
            // Single throws if the Root grid has no ImageButton with this image, or more than one.
            var toggle = page.FindByName<Grid>("Root").Children.OfType<ImageButton>().Single(b => b.Source is FileImageSource f && f.File == "but_smartsleep_switch");
            host.Tap(toggle);
            // The title change confirms the switch took effect before the start button is tapped.
            Assert.Equal("睡眠监测", page.Title);
            Assert.Equal("健康监测", Night.Button(host, "btnStart").Text);
            host.Tap(Night.Button(host, "btnStart"));
            Night.WaitFor(host, ProcessStatus.IsStarted);
        }

        /// <summary>
        /// Runs from 23:00 yesterday to 06:00 today. It carries the night's user and mattress, so
        /// the server files it under this account, and it has empty stage lists.
        /// </summary>
        private static MattressReport EarlierNight(Night night) => new MattressReport
        {
            user_uuid = night.Uuid, mattress_id = night.MattressId, mattress_version = "2.0.0",
            start_time = DateTime.Today.AddDays(-1).AddHours(23), end_time = DateTime.Today.AddHours(6),
            sleep_hour = 6.5f, heart_avg = 62, breath_avg = 14, period_json = "[]", period_data = "[]"
        };

        [Fact]
        public void MonitoringRunsWithoutMembershipOrAudio()
        {
            using var night = new Night(_server, member: false);
            var host = night.StartAndOpenIntervention();
            try
            {
                StartMonitoring(host);
                var control = Night.Control(host);
                // RunUntil pumps the host until the condition holds and returns false on timeout.
                // Every frame Night sends carries HeartRate.
                Assert.True(host.RunUntil(() => control.MattressViewModel.InnerModel.HeartRate == Night.HeartRate, TimeSpan.FromSeconds(10)), "no reading from the mattress");
                // Because of ?., a PeriodsJson still null compares false and the wait goes on.
                Assert.True(host.RunUntil(() => MattressReportSaver.Instance.PeriodsJson?.Count > 0, TimeSpan.FromSeconds(30)), "no sleep stage");
                var mattress = night.ServerMattress();
                // The server marks the mattress in use by this user and keeps the last readings as
                // strings.
                Assert.Equal(night.Uuid, mattress.GetProperty("inUseBy").GetString());
                Assert.Equal(Night.HeartRate.ToString(), mattress.GetProperty("lastMonitor").GetProperty("heartrate").GetString());
                Assert.Equal(Night.Breathing.ToString(), mattress.GetProperty("lastMonitor").GetProperty("breath").GetString());
                // No plan, no audio.
                Assert.Null(control.FeedbackAssessment);
                Assert.DoesNotContain(MediaPlayer.Live, p => !p.IsReleased && p.IsPlaying);
            }
            finally { Night.Stop(host); }
        }

        [Fact]
        public void LongPressEndsSessionFillsReportAndUploads()
        {
            using var night = new Night(_server, member: false);
            var host = night.StartAndOpenIntervention();
            // Declared outside try so the finally block can remove the report even when setup
            // fails part-way.
            MattressReport earlier = null;
            try
            {
                // A night whose upload failed earlier waits in SQLite, with the raw file an export left for it.
                earlier = EarlierNight(night);
                DbContext.Instance.AddMattressReport(earlier).Wait();
                // The raw-data folder is named after the report's Id, read after the insert. The
                // single file here is why exactly one uploaded file is expected later.
                var files = Path.Combine(ExportRecordViewModel.Root, earlier.Id.ToString());
                Directory.CreateDirectory(files);
                File.WriteAllText(Path.Combine(files, "raw.txt"), "64,15");

                StartMonitoring(host);
                // The readings come in; each stage Sleep gives from then on (every 10 s) puts a heart and a breathing figure in the report.
                var control = Night.Control(host);
                Assert.True(host.RunUntil(() => control.MattressViewModel.InnerModel.HeartRate == Night.HeartRate, TimeSpan.FromSeconds(10)), "no reading from the mattress");
                // Stages already present are counted first, so the wait below needs two stages
                // that are new.
                var staged = control.SleepViewModel.InnerModel.PeriodCollection.Count;
                // Two new stages at one per 10 s take about 20 s, and the 40 s limit leaves a
                // margin.
                Assert.True(host.RunUntil(() => control.SleepViewModel.InnerModel.PeriodCollection.Count >= staged + 2, TimeSpan.FromSeconds(40)), "no sleep stages");
                // The long press on "长按结束": CustomProgressBar runs StopaudioHelper once the hold is complete.
                var stop = Night.Button(host, "btnStop");
                Assert.True(stop.IsVisible);
                var touch = stop.Effects.OfType<TouchEffect>().Single();
                touch.OnTouchAction(stop, new TouchActionEventArgs(1, TouchActionType.Pressed, new Point(10, 10), true));
                // The press is held until the status leaves IsStarted, and only then released, so
                // the hold counts as complete.
                Assert.True(host.RunUntil(() => Night.Control(host).Status != ProcessStatus.IsStarted, TimeSpan.FromSeconds(10)), "the long press did not stop");
                touch.OnTouchAction(stop, new TouchActionEventArgs(1, TouchActionType.Released, new Point(10, 10), false));
                Night.WaitFor(host, ProcessStatus.IsStoped, 60);

                // SleepAssessment.Stop filled the report from the readings; the night was too short for one.
                var report = MattressReportSaver.Instance.Report;
                Assert.NotEqual("[]", report.period_json);
                Assert.Equal(Night.HeartRate, report.heart_avg);
                Assert.Equal(Night.Breathing, report.breath_avg);
                // ",64" can only match from the second entry of the list onward, so at least two
                // points hold the heart rate.
                Assert.Contains("," + Night.HeartRate, report.heart_points);
                night.Screen.WaitFor(host, "睡眠数据不足，无法生成报告。");
                Assert.True(Night.Button(host, "btnStart").IsVisible);
                // stopUseMattress, and the waiting report uploaded with its file.
                Assert.Equal(System.Text.Json.JsonValueKind.Null, night.ServerMattress().GetProperty("inUseBy").ValueKind);
                // Exactly one report is on the server: the earlier one. The short night just ended
                // produced none.
                var uploaded = Assert.Single(night.ServerReports());
                Assert.Contains($"\"Id\":{earlier.Id},\"mattressId\":\"{night.MattressId}\"", uploaded.GetProperty("json").GetString());
                Assert.Single(uploaded.GetProperty("files").EnumerateArray());
                // The local row is marked uploaded, so the app will not send it again.
                Assert.True(DbContext.Instance.GetMattressReports().Result.Single(r => r.Id == earlier.Id).HasUpload);
                Assert.Null(Settings.Instance.CurrentProject);
            }
            finally
            {
                // While the app runs: its database goes with it when it stops.
                if (earlier != null) DbContext.Instance.DeleteMattressReports(new[] { earlier }).Wait();
                Night.Stop(host);
            }
        }

        [Fact]
        public void ReportNotUploadedIsSentAtNextStart()
        {
            using var night = new Night(_server, member: false);
            // A fresh folder shared by both starts, so the second start finds the database the
            // first one filled.
            var root = Path.Combine(Path.GetTempPath(), "sis-start-" + Guid.NewGuid().ToString("N"));
            MattressReport earlier = EarlierNight(night);
            // Set before Start so the first run is offline and cannot send the report.
            Environment.SetEnvironmentVariable("SIS_NETWORK_ACCESS", "None");
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(night.Phone), false, root: root, prepare: () =>
            {
                night.StoreSignedInWithMattress();
                DbContext.Instance.Initialize().Wait();
                DbContext.Instance.AddMattressReport(earlier).Wait();
            });
            try
            {
                host.WaitFor<HomePage>();
                // Gives the offline app two seconds in which it could have tried an upload.
                host.Pump(TimeSpan.FromSeconds(2));
                Assert.Empty(night.ServerReports());
                Assert.False(DbContext.Instance.GetMattressReports().Result.Single(r => r.Id == earlier.Id).HasUpload);
                // The first host stops before the second starts on the same folder.
                host.Stop();

                // The next start, online: App.OnInitialized sends it.
                Environment.SetEnvironmentVariable("SIS_NETWORK_ACCESS", null);
                host = AppDriver.Start(_server, AppDriver.CompleteUser(night.Phone), false, root: root);
                host.WaitFor<HomePage>();
                Assert.True(host.RunUntil(() => night.ServerReports().Count == 1, TimeSpan.FromSeconds(20)), "the kept report was not sent");
                // (read off the main thread: the pumped queue would wait on itself for the query's continuation)
                Assert.True(host.RunUntil(() => System.Threading.Tasks.Task.Run(() => DbContext.Instance.GetMattressReports()).Result.Single(r => r.Id == earlier.Id).HasUpload, TimeSpan.FromSeconds(10)), "not marked uploaded");
            }
            finally
            {
                // Cleared here too, so a failure before the online start does not leave later
                // tests offline.
                Environment.SetEnvironmentVariable("SIS_NETWORK_ACCESS", null);
                DbContext.Instance.DeleteMattressReports(new[] { earlier }).Wait();
                host.Stop();
            }
        }

        [Fact]
        public void FinalSaveCountsASleepPeriodAcrossMidnight()
        {
            // No Night here: the saver is driven directly, with no mattress or page.
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), false, prepare: () => DbContext.Instance.Initialize().Wait());
            var saver = MattressReportSaver.Instance;
            try
            {
                // The session starts at 23:30 yesterday, the first period's start.
                saver.Start("midnight", new DeviceSettings { UUID = "M-midnight", CurrentVersion = "2.0.0" },
                    DateTime.Today.AddDays(-1).AddHours(23.5), TimeSpan.FromSeconds(10));
                // Awake 23:30-23:50, asleep 23:50-00:30 (40 min, across midnight), awake 00:30-00:40.
                var periods = new List<StatusData1>
                {
                    new StatusData1 { status = 4, time = new List<TimeSpan> { new TimeSpan(23, 30, 0), new TimeSpan(23, 50, 0) } },
                    new StatusData1 { status = 2, time = new List<TimeSpan> { new TimeSpan(23, 50, 0), new TimeSpan(0, 30, 0) } },
                    new StatusData1 { status = 4, time = new List<TimeSpan> { new TimeSpan(0, 30, 0), new TimeSpan(0, 40, 0) } },
                };
                // SaveFinal runs on a worker thread, and Wait blocks until it has finished.
                System.Threading.Tasks.Task.Run(() => saver.SaveFinal(TimeSpan.FromMinutes(70),
                    new MattressReportBase { period_json = JsonConvert.SerializeObject(periods) })).Wait();
                // Only the asleep period counts. 00:30 is earlier than 23:50, so it is read as the
                // next day: 24:30 − 23:50 = 40 min, or 0.667 h, compared to three decimals.
                Assert.Equal(40 / 60.0, saver.Report.sleep_hour, 3);
            }
            finally
            {
                // Report is null if Start threw, and then there is nothing to delete.
                if (saver.Report != null) DbContext.Instance.DeleteMattressReports(new[] { saver.Report }).Wait();
                host.Stop();
            }
        }

        [Fact]
        public void SignInElsewhereStopsTheSession()
        {
            using var night = new Night(_server, member: false);
            var host = night.StartAndOpenIntervention();
            try
            {
                StartMonitoring(host);
                // The same account signs in on another phone; the next submitMonitorData answers -2.
                night.SignIn();
                // Up to 80 s, enough for the next monitor submit to return the server's answer.
                night.Screen.WaitFor(host, "用户已在其他设备登录", 80);
                Night.WaitFor(host, ProcessStatus.IsStoped, 60);
                // The forced stop also clears the stored user and the mattress data producer.
                Assert.Null(Settings.Instance.User);
                Assert.Null(Night.Control(host).MattressDP);
            }
            finally { Night.Stop(host); }
        }
    }
}
