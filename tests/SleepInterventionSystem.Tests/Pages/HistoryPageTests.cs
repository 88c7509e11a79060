/*
 * Each test starts the app, takes the history tab from the main tabbed page, records the scripts
 * the page evaluates in its HybridWebView, then selects the tab. For a signed-in user, the web
 * view must be visible, show the report address for the user's UUID, and get the day or night
 * script matching the current theme. The report page fetched from the test server must list the
 * submitted nights oldest first. Without a signed-in user, the view stays hidden, with no source
 * and no scripts.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using SelreLix.Xamarin.Controls;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>The history tab: the user's report web page, the nights it lists and the day/night call into it.</summary>
    [Collection("App")]
    public sealed class HistoryPageTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public HistoryPageTests(BackendServer server) { _server = server; }

        /// <summary>Records the scripts the page runs in the web view, as the platform's web view would run them.</summary>
        private static List<string> RecordScripts(HybridWebView webView)
        {
            var scripts = new List<string>();
            ((IWebViewController)webView).EvaluateJavaScriptRequested += script => { lock (scripts) scripts.Add(script); return Task.FromResult("ok"); };
            return scripts;
        }

        [Fact]
        public void ReportPageOfTheUserListsUploadedNightsAndGetsTheThemeCall()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                var history = (HistoryPage)tabs.Children[1];
                var webView = history.FindByName<HybridWebView>("hybridWebView");
                // Attached before the tab is selected, so the first theme call is not missed.
                var scripts = RecordScripts(webView);
                // The expected script follows the current theme: appChangeDay for light,
                // appChangeNight otherwise.
                var day = ThemeHelper.CurrentTheme.ToLower() == "light";

                tabs.CurrentPage = history;
                host.WaitFor<HistoryPage>();
                Assert.True(webView.IsVisible);
                var url = ((UrlWebViewSource)webView.Source).Url;
                Assert.Equal($"https://reports.example/report/index.html?uuid={Settings.Instance.UUID}#/report/SclReport", url);
                Assert.True(host.RunUntil(() => { lock (scripts) return scripts.Contains(day ? "appChangeDay()" : "appChangeNight()"); }, AppDriver.Timeout));

                // The page at that address (SIS_SERVER: the same path on the server) lists the nights the app uploaded, by day.
                using var http = new HttpClient();
                // Fetches the report's path and query from the test server.
                string Fetch() => http.GetStringAsync(_server.Address + new Uri(url).PathAndQuery).Result;
                Assert.Contains("暂无睡眠报告", Fetch());
                foreach (var daysAgo in new[] { 1, 2 })
                {
                    // Two nights, 1 and 2 days ago, each from 23:00 to 06:30 the next morning,
                    // which is 7.5 hours; heart_avg 61 and 62 tells them apart on the page.
                    var night = new MattressReport
                    {
                        user_uuid = Settings.Instance.UUID, mattress_id = "M1", start_time = DateTime.Today.AddDays(-daysAgo).AddHours(23),
                        end_time = DateTime.Today.AddDays(1 - daysAgo).AddHours(6.5), sleep_hour = 7.5f, heart_avg = 60 + daysAgo, breath_avg = 14, period_json = "[]"
                    };
                    // The submit runs on a pool thread and the test blocks for its result; the
                    // code must equal SUCCEED.
                    Assert.Equal(WebAPIHelper.SUCCEED, Task.Run(() => WebAPIHelper.SubmitMattressData(night)).Result.Code);
                }
                var page = Fetch();
                var earlier = page.IndexOf($"<li>{DateTime.Today.AddDays(-2):yyyy-MM-dd}：23:00-06:30，睡眠 7.5 小时，平均心率 62，平均呼吸 14");
                var later = page.IndexOf($"<li>{DateTime.Today.AddDays(-1):yyyy-MM-dd}：23:00-06:30，睡眠 7.5 小时，平均心率 61，平均呼吸 14");
                // The night from two days ago must come before the one from yesterday; the page
                // text is the failure message.
                Assert.True(earlier >= 0 && later > earlier, page);
                Assert.DoesNotContain("暂无睡眠报告", page);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void WithoutSignedInUserTheReportIsHidden()
        {
            // Started with a complete user but not signed in, and not as the first launch of this
            // version.
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), firstLaunchOfVersion: false);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                var history = (HistoryPage)tabs.Children[1];
                var webView = history.FindByName<HybridWebView>("hybridWebView");
                var scripts = RecordScripts(webView);
                tabs.CurrentPage = history;
                host.WaitFor<HistoryPage>();
                // Gives the page 300 ms to act before checking that it did nothing.
                host.Pump(TimeSpan.FromMilliseconds(300));
                Assert.False(webView.IsVisible);
                Assert.Null(webView.Source);
                Assert.Empty(scripts);
            }
            finally { host.Stop(); }
        }
    }
}
