/*
 * Xunit tests for the user tab. One test follows each row command from a signed-in state and
 * returns to the tab between rows. Another signs out first and expects the rows that need an
 * account to open LoginPage. A third captures console output to see the share message. The helpers
 * switch the tabbed page to its third child and wait for UserPage.
 */
using System;
using System.IO;
using System.Linq;
using Prism.Navigation;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Account;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>The user tab: the user card, the VIP card and where each row leads.</summary>
    [Collection("App")]
    public sealed class UserPageTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The backend is shared by the class's tests.
        /// </summary>
        private readonly BackendServer _server;

        public UserPageTests(BackendServer server) { _server = server; }

        /// <summary>
        /// The tab is selected by index 2 and not by type. Its view model is read from the child's
        /// binding context.
        /// </summary>
        private static UserPageViewModel OpenUserTab(AndroidHost.Host host)
        {
            // The tabbed page exists only once HomePage has appeared.
            host.WaitFor<HomePage>();
            var tabs = host.Shown<MainPrismTabbedPage>();
            tabs.CurrentPage = tabs.Children[2];
            host.WaitFor<UserPage>();
            return (UserPageViewModel)tabs.Children[2].BindingContext;
        }

        /// <summary>
        /// Uses system back, then waits for the user tab to become current again.
        /// </summary>
        private static void BackToUserTab(AndroidHost.Host host)
        {
            host.Back();
            host.WaitFor<UserPage>();
        }

        [Fact]
        public void EachRowLeadsWhereItsCommandSays()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                // The user card shows the backend user's nickname and the phone stored in the
                // settings.
                var vm = OpenUserTab(host);
                Assert.Equal("测试", vm.User.NickName);
                Assert.Equal(Settings.Instance.User.MobilePhone, vm.User.MobilePhone);

                // While signed in, the login command opens profile editing, not LoginPage.
                host.Run(vm.LoginCommand, null, () => host.CurrentPage is EditUserInfoPage);
                BackToUserTab(host);
                host.Run(vm.VIPCommand, null, () => host.CurrentPage is ServiceListPage);
                BackToUserTab(host);
                host.Run(vm.DeviceListCommand, null, () => host.CurrentPage is DeviceListPage);
                BackToUserTab(host);
                // The questionnaire page is left through its own back command, which returns to
                // UserPage without a system back.
                host.Run(vm.XJCommand, null, () => host.CurrentPage is QuestionInfoPage);
                host.Run(host.ViewModel<QuestionInfoPageViewModel>().GoBackCommand, null, () => host.CurrentPage is UserPage);
                host.Run(vm.GetCouponsCommand, null, () => host.CurrentPage is CouponPage);
                BackToUserTab(host);
                host.Run(vm.FAQCommand, null, () => host.CurrentPage is FAQPage);
                BackToUserTab(host);
                host.Run(vm.CustomerServiceCommand, null, () => host.CurrentPage is CustomerService);
                BackToUserTab(host);

                // About, with its two agreement links.
                host.Run(vm.AboutCommand, null, () => host.CurrentPage is AboutPage);
                var about = host.ViewModel<AboutPageViewModel>();
                Assert.Equal("1.0", about.Version);
                // Each agreement link opens the plain WebViewPage with a fixed URL.
                host.Run(about.ShowUserAgreementCommand, null, () => host.CurrentPage is WebViewPage);
                Assert.Equal("https://www.sleep-docs.example/UserAgreement.html", host.ViewModel<WebViewPageViewModel>().Source);
                host.Back();
                // The test returns to About before the second link, so both are opened from the
                // same page.
                host.WaitFor<AboutPage>();
                host.Run(about.ShowPrivacyAgreementCommand, null, () => host.CurrentPage is WebViewPage);
                Assert.Equal("e睡眠隐私政策", host.ViewModel<WebViewPageViewModel>().Title);
                Assert.Equal("https://www.sleep-docs.example/privacyAgreement.html", host.ViewModel<WebViewPageViewModel>().Source);
                host.Back();
                host.WaitFor<AboutPage>();
                BackToUserTab(host);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void SignedOutUserSeesTheSignInCardAndRowsLeadToLogin()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                host.WaitFor<HomePage>();
                // The test signs out after home has appeared, so the user tab is built with no
                // user.
                Settings.Instance.Logout();
                var vm = OpenUserTab(host);
                Assert.Null(vm.User);
                var card = host.CurrentPage.Find<UserCard>().Single().FindByName<Label>("LabelUserName");
                // The card text updates asynchronously, so the test waits for the sign-in prompt.
                Assert.True(host.RunUntil(() => card.Text == "立即登录", AppDriver.Timeout), card.Text);
                // The VIP card is hidden without a user.
                Assert.False(host.CurrentPage.Find<VIPCard>().Single().IsVisible);

                // With no user, each of these rows redirects to LoginPage.
                host.Run(vm.LoginCommand, null, () => host.CurrentPage is LoginPage);
                BackToUserTab(host);
                host.Run(vm.XJCommand, null, () => host.CurrentPage is LoginPage);
                BackToUserTab(host);
                host.Run(vm.DeviceListCommand, null, () => host.CurrentPage is LoginPage);
                BackToUserTab(host);
            }
            finally { host.Stop(); }
        }

        /// <summary>
        /// Share tells the user that WeChat is missing. Here the message is expected in the console
        /// output, and the screen stays on UserPage.
        /// </summary>
        [Fact]
        public void ShareAnswersThatWeChatIsNotInstalled()
        {
            var host = AppDriver.StartSignedIn(_server);
            // The original writer is saved so that it can be restored.
            var console = Console.Out;
            var lines = new StringWriter();
            try
            {
                var vm = OpenUserTab(host);
                Console.SetOut(lines);
                host.Run(vm.ShareMiniprogramCommand);
                // Console output is restored before the assertions, so a failure still prints
                // normally. The `finally` block restores it again if the command throws.
                Console.SetOut(console);
                Assert.Contains("请先安装微信再分享e关怀", lines.ToString());
                Assert.Equal("MainNavigationPage > MainPrismTabbedPage > UserPage", host.Screen);
            }
            finally
            {
                Console.SetOut(console);
                host.Stop();
            }
        }
    }
}
