using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SelreLix.Xamarin.Controls;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>The history tab: the user's report web page and the day/night call into it.</summary>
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
        public void ReportPageOfTheUserGetsTheThemeCall()
        {
            var host = SignedInStart.Start(_server);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                var history = (HistoryPage)tabs.Children[1];
                var webView = history.FindByName<HybridWebView>("hybridWebView");
                var scripts = RecordScripts(webView);
                var day = ThemeHelper.CurrentTheme.ToLower() == "light";

                tabs.CurrentPage = history;
                host.WaitFor<HistoryPage>();
                Assert.True(webView.IsVisible);
                Assert.Equal($"https://reports.example/report/index.html?uuid={Settings.Instance.UUID}#/report/SclReport", ((UrlWebViewSource)webView.Source).Url);
                Assert.True(host.RunUntil(() => { lock (scripts) return scripts.Contains(day ? "appChangeDay()" : "appChangeNight()"); }, AppDriver.Timeout));

            }
            finally { host.Stop(); }
        }

        [Fact]
        public void WithoutSignedInUserTheReportIsHidden()
        {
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
                host.Pump(TimeSpan.FromMilliseconds(300));
                Assert.False(webView.IsVisible);
                Assert.Null(webView.Source);
                Assert.Empty(scripts);
            }
            finally { host.Stop(); }
        }
    }
}
