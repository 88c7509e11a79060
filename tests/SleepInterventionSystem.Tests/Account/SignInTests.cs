/*
 * Runs the first-start path on LoginPage: requesting an SMS code, ticking the agreement, signing
 * in, the basic profile form and the questionnaire, along with the refused inputs and the two
 * agreement pages. Each test starts the app against the shared BackendServer fixture, acts through
 * Host taps, checks navigation through host.Screen and the global Settings.Instance, and stops the
 * app in a finally block; most also wait on PhoneScreen lines. AccountSteps supplies the shared
 * steps: RequestCode returns the code the server sent, and SignIn and FillProfile bring a new
 * number to the profile page and fill it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Syncfusion.SfPicker.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Account
{
    /// <summary>Jobs 1, 2, 3, 5 and 6: sign in on LoginPage, the agreements, the basic profile and the questionnaire, from the start.</summary>
    [Collection("App")]
    public sealed class SignInTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// One server instance serves every test of this class through IClassFixture.
        /// </summary>
        private readonly BackendServer _server;

        public SignInTests(BackendServer server) { _server = server; }

        /// <summary>
        /// Returns the code the server sent to the number, which WrongCodeShowsServerMessage alters
        /// to make a wrong one.
        /// </summary>
        private string RequestCode(Host host, PhoneScreen screen, LoginPage page, string phone) => AccountSteps.RequestCode(host, screen, _server, page, phone);

        [Fact]
        public void SignInWithPhoneAndCode()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                var page = host.WaitFor<LoginPage>();
                var phone = AppDriver.NewPhone();
                RequestCode(host, screen, page, phone);

                // The agreement box is not ticked yet.
                host.Tap(page.FindByName<SfButton>("btnLogin"));
                screen.WaitFor(host, "[toast] 请先勾选同意e睡眠用户协议和隐私政策");
                Assert.IsType<LoginPage>(host.CurrentPage);

                // Ticking the box on the control itself lifts that block.
                page.Find<CheckBox>().Single().IsChecked = true;
                host.Tap(page.FindByName<SfButton>("btnLogin"));

                // A new account has a number but no profile: on to the basic profile.
                host.WaitFor<UpdateUserInfoPage>();
                // host.Screen reads out the navigation path; here the profile form is pushed onto
                // the main navigation page.
                Assert.Equal("MainNavigationPage > UpdateUserInfoPage", host.Screen);
                Assert.Equal(phone, Settings.Instance.User.MobilePhone);
                Assert.False(string.IsNullOrEmpty(Settings.Instance.UUID));
                Assert.False(string.IsNullOrEmpty(Settings.Instance.JSESSIONID));
                // The push tags are set after sign-in completes, so the flag is polled up to the
                // timeout.
                Assert.True(host.RunUntil(() => Settings.Instance.SetTagsSucceed, AppDriver.Timeout), "the push tags were not set");
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ProfileThenQuestionnaire()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                AccountSteps.SignIn(host, screen, _server, AppDriver.NewPhone());
                AccountSteps.FillProfile(host, "小明");

                var qa = host.WaitFor<SimpleQAPage>();
                var user = Settings.Instance.User;
                Assert.Equal("小明", user.NickName);
                Assert.Equal(Gender.Male, user.Gender);
                // Compared by date only, so any time part of Birth is ignored.
                Assert.Equal(new DateTime(1990, 3, 8), user.Birth.Date);
                Assert.Equal("大城市", user.Address);
                Assert.True(user.CheckBasicInfo());

                // The questionnaire page reports the survey finished; first launch of the version: on to the devices, nothing to go back to.
                var web = qa.Find<SelreLix.Xamarin.Controls.HybridWebView>().Single();
                // The questionnaire URL carries this user's uuid; a source that is not a URL gives
                // an empty string, which fails the check.
                Assert.Contains("uuid=" + Settings.Instance.UUID, web.Source is UrlWebViewSource u ? u.Url : "");
                web.InvokeAction("finish");
                host.WaitFor<DeviceListPage>();
                Assert.Equal("MainNavigationPage > DeviceListPage", host.Screen);
                // A single entry in the stack means DeviceListPage replaced the earlier pages
                // instead of being pushed over them.
                Assert.Single(host.Shown<MainNavigationPage>().Navigation.NavigationStack);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ProfileNeedsNicknameGenderAddress()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                AccountSteps.SignIn(host, screen, _server, AppDriver.NewPhone());
                var page = host.WaitFor<UpdateUserInfoPage>();
                var save = page.Find<SfButton>().Single(b => b.Text == "保存");
                var items = page.Find<EditableTableItem>().ToList();

                // Save is tried repeatedly, fixing one field at a time, to see the checks fire in
                // order: nickname, then gender, then residence.
                host.Tap(save);
                screen.WaitFor(host, "[toast] 请填写昵称");
                page.Find<BorderlessEntry>().Single().Text = "小红";
                host.Tap(save);
                screen.WaitFor(host, "[toast] 请选择性别");
                // Queued before the tap so the picker answers 女 as soon as it opens.
                SfPicker.QueueChoice("女");
                host.Tap(items.Single(i => i.Title == "性    别"));
                host.Tap(save);
                screen.WaitFor(host, "[toast] 请选择居住地");
                // Lets the UI run so that a save which wrongly went through would have left the
                // page.
                host.Pump(TimeSpan.FromMilliseconds(300));
                Assert.IsType<UpdateUserInfoPage>(host.CurrentPage);
                // Without an address the user still fails the basic-info check.
                Assert.False(Settings.Instance.User.CheckBasicInfo());
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void EmptyOrMalformedNumberSendsNoCode()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                var page = host.WaitFor<LoginPage>();
                var vm = host.ViewModel<LoginPageViewModel>();
                var entry = page.Find<MobilePhoneEntry>().Single().Find<BorderlessEntry>().Single();
                var warning = page.Find<MobilePhoneEntry>().Single().FindByName<Label>("ValidationLabel");

                // With the entry empty, no code can be requested.
                Assert.False(vm.RequestVCodeCommand.CanExecute(null));
                // A ten-digit number and an eleven-digit one starting with 12 must both be
                // refused.
                foreach (var wrong in new[] { "1380013800", "12800138000" })
                {
                    entry.Text = wrong;
                    // Validation runs when the entry loses focus, so each value is focused and
                    // then left.
                    entry.FocusAndLeave();
                    Assert.True(warning.IsVisible);
                    Assert.Equal("请输入正确的手机号", warning.Text);
                    Assert.False(vm.RequestVCodeCommand.CanExecute(null));
                    // Even with a code typed in, login stays disabled while the number is bad.
                    vm.VCode = "123456";
                    Assert.False(vm.VCodeLoginCommand.CanExecute(null));
                }
                // A number from AppDriver.NewPhone passes, so the warning hides and the request
                // becomes possible.
                entry.Text = AppDriver.NewPhone();
                entry.FocusAndLeave();
                Assert.False(warning.IsVisible);
                Assert.True(vm.RequestVCodeCommand.CanExecute(null));
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void WrongCodeShowsServerMessage()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                var page = host.WaitFor<LoginPage>();
                var code = RequestCode(host, screen, page, AppDriver.NewPhone());
                // A wrong six-digit code built from the real one, for example 123456 to 123457, or
                // 999999 wrapping to 000000.
                page.FindByName<BorderlessEntry>("MobilePhone").Text = ((int.Parse(code) + 1) % 1000000).ToString("D6");
                page.Find<CheckBox>().Single().IsChecked = true;
                host.Tap(page.FindByName<SfButton>("btnLogin"));

                screen.WaitFor(host, "[toast] 验证码错误");
                Assert.IsType<LoginPage>(host.CurrentPage);
                // A failed sign-in stores neither a user nor a uuid.
                Assert.Null(Settings.Instance.User);
                Assert.True(string.IsNullOrEmpty(Settings.Instance.UUID));
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void WeChatNotInstalled()
        {
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                var page = host.WaitFor<LoginPage>();
                var wechat = page.FindByName<Image>("wechat");
                // WeChat is not reported installed here, so the icon is hidden.
                Assert.False(wechat.IsVisible);

                // Tapped anyway; the app shows the install toast instead of starting a sign-in.
                host.Tap(wechat);
                screen.WaitFor(host, "[toast] 请先安装微信");
                Assert.DoesNotContain("Loading: 登录中", screen.Lines);
                Assert.IsType<LoginPage>(host.CurrentPage);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ReadAgreements()
        {
            var host = AppDriver.Start(_server);
            try
            {
                var page = host.WaitFor<LoginPage>();
                // Collects the tappable parts of the login labels' formatted text, meaning the
                // spans that carry a gesture recognizer.
                var links = page.Find<Label>().Where(l => l.FormattedText != null).SelectMany(l => l.FormattedText.Spans).Where(s => s.GestureRecognizers.Count > 0).ToList();
                Assert.Equal(new[] { "用户协议", "隐私政策" }, links.Select(s => s.Text));

                // Expected page title and URL ending for each link, in the order the spans appear.
                var expected = new[]
                {
                    ("e睡眠用户协议", "/vue-xm-examine/UserAgreement.html"),
                    ("e睡眠隐私政策", "/vue-xm-examine/privacyAgreement.html"),
                };
                for (var i = 0; i < links.Count; i++)
                {
                    var tap = (TapGestureRecognizer)links[i].GestureRecognizers[0];
                    // Runs the span's tap command and pumps the UI until WebViewPage is shown.
                    host.Run(tap.Command, tap.CommandParameter, () => host.CurrentPage is WebViewPage);
                    var web = host.ViewModel<WebViewPageViewModel>();
                    Assert.Equal(expected[i].Item1, web.Title);
                    // Only the end of the URL is checked, since this test does not fix its start.
                    Assert.EndsWith(expected[i].Item2, web.Source);
                    Assert.Equal("MainNavigationPage > WebViewPage", host.Screen);
                    // Returns to LoginPage before the next link so that each link opens from the
                    // same place.
                    host.Back();
                    host.WaitFor<LoginPage>();
                }
            }
            finally { host.Stop(); }
        }
    }
}
