/*
 * A xunit test of the theme toggle on the user tab. It hooks the history tab's hybrid web view to
 * capture JavaScript calls, then runs the toggle. It checks that the settings, an application
 * resource and the page colour switch together, and that the web view is told which day or night
 * script to run.
 */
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
    /// <summary>The theme switch on the user tab: the other theme's resources reach the pages and the report page.</summary>
    [Collection("App")]
    public sealed class ThemeTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The backend is shared by the class's tests.
        /// </summary>
        private readonly BackendServer _server;

        public ThemeTests(BackendServer server) { _server = server; }

        [Fact]
        public void SwitchOnUserTabLoadsTheOtherThemeAndTellsTheReportPage()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                // Tab 1 is the history page, and its web view receives the theme script.
                var history = (HistoryPage)tabs.Children[1];
                var scripts = new List<string>();
                ((IWebViewController)history.FindByName<HybridWebView>("hybridWebView")).EvaluateJavaScriptRequested += script => { lock (scripts) scripts.Add(script); return Task.FromResult("ok"); };
                // Showing the history tab makes its web view run scripts, which proves the hook is
                // live before the switch.
                tabs.CurrentPage = history;
                host.WaitFor<HistoryPage>();
                Assert.True(host.RunUntil(() => { lock (scripts) return scripts.Count > 0; }, AppDriver.Timeout));

                // This is computed before toggling: if the current theme is light, the toggle goes
                // to dark.
                var dark = ThemeHelper.CurrentTheme.ToLower() == "light";
                var userPage = tabs.Children[2];
                tabs.CurrentPage = userPage;
                host.WaitFor<UserPage>();
                // The list is cleared so that only scripts sent after the toggle count.
                lock (scripts) scripts.Clear();
                host.Run(((UserPageViewModel)userPage.BindingContext).AnimationCommand, null,
                    () => { lock (scripts) return scripts.Contains(dark ? "appChangeNight()" : "appChangeDay()"); });

                // The expected values all follow `dark`. For example, a switch to dark expects
                // "Dark", the dark user icon and background #001E46.
                Assert.Equal(dark ? "Dark" : "Light", Settings.Instance.CurrentTheme);
                Assert.Equal(dark ? "icon_user_dark_sel" : "icon_user_light_sel", Application.Current.Resources["HomeUserIcon"]);
                Assert.Equal(Color.FromHex(dark ? "#001E46" : "#EFEFEF"), userPage.BackgroundColor);
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > UserPage", host.Screen);
            }
            finally { host.Stop(); }
        }
    }
}
