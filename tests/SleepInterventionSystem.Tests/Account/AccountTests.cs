/*
 * Drives the running app through WeChat sign-in, number binding, account merge, the profile page
 * and number changes, and checks the results in the global Settings.Instance and on screen. Each
 * test starts the app with AppDriver.Start against the shared BackendServer fixture, acts through
 * Host taps and waits, reads SMS codes back from that server with CodeSentTo, and stops the app in
 * a finally block. PhoneScreen collects the toast, loading and alert lines that the tests wait on
 * or search. Alerts take their answers from Dialogs.QueuedChoices, so a choice must be queued
 * before the tap that raises the alert; with none queued the tests expect the alert to be
 * cancelled.
 */
using System;
using System.Linq;
using System.Net.Http;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.Views;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SleepInterventionSystem.Tests.Account
{
    /// <summary>Jobs 4, 18 and 20 and a later start: WeChat sign-in and a number bound to its account (and the merge), the profile page
    /// with QR code and logout, the change of number, and the next start of a signed-in user.</summary>
    [Collection("App")]
    public sealed class AccountTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// One client is reused by every test in the class, only to post setup requests to the
        /// fixture server.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();
        private readonly BackendServer _server;

        public AccountTests(BackendServer server) { _server = server; }

        /// <summary>
        /// Read anew on each use; tests switch its installed answer on before starting the app and
        /// back off in finally, so the setting does not carry into later tests.
        /// </summary>
        private static WeChat.Android.WeChatHelper WeChat => global::WeChat.Android.WeChatHelper.GetInstance();

        /// <summary>An account on the server with that number.</summary>
        private void ServerAccount(string phone) => Http.PostAsync($"{_server.Address}/test/newUser?phone={phone}", null).Result.EnsureSuccessStatusCode();

        /// <summary>Signs a new number in from LoginPage, fills the profile and finishes the questionnaire: on the tabs.</summary>
        private string SignUpToTabs(Host host, PhoneScreen screen)
        {
            // Only usable after a start with firstLaunchOfVersion: false, because the HomePage
            // wait below holds only then; SignInTests shows a first launch of the version going on
            // to DeviceListPage after the questionnaire.
            var phone = AppDriver.NewPhone();
            AccountSteps.SignIn(host, screen, _server, phone);
            AccountSteps.FillProfile(host, "小明");
            // Triggers the web view's finish action, which the questionnaire page sends when the
            // survey is done, so the app leaves SimpleQAPage.
            host.WaitFor<SimpleQAPage>().Find<SelreLix.Xamarin.Controls.HybridWebView>().Single().InvokeAction("finish");
            host.WaitFor<HomePage>();
            return phone;
        }

        /// <summary>From the tabs, the user card on the "my" tab.</summary>
        private static EditUserInfoPage OpenProfile(Host host)
        {
            // Switches to the "my" tab first, since the user card lives on UserPage.
            host.UserTab();
            var userPage = host.WaitFor<UserPage>();
            host.Tap(userPage.Find<UserCard>().Single());
            return host.WaitFor<EditUserInfoPage>();
        }

        /// <summary>A new user on the tabs opens 手机 on the profile page and has a code sent to the current number.</summary>
        private BindNewMobilePhonePage RequestCodeForCurrentNumber(Host host, PhoneScreen screen, out string phone)
        {
            phone = SignUpToTabs(host, screen);
            // Single fails the test if the profile has no 手机 row or more than one.
            host.Tap(OpenProfile(host).Find<EditableTableItem>().Single(i => i.Title == "手机"));
            var verify = host.WaitFor<BindNewMobilePhonePage>();
            // The page's only TrackingButton sends a code to the number already on the account;
            // the toast wait confirms the send before callers read the code from the server.
            host.Tap(verify.Find<TrackingButton>().Single());
            screen.WaitFor(host, "[toast] 短信验证码已发送。");
            return verify;
        }

        /// <summary>On LoginPage, WeChat installed: taps the WeChat icon; WeChat answers with a code and the app signs in with it.</summary>
        private static void SignInByWeChat(Host host)
        {
            // The icon's visibility follows the installed answer, so this assert also checks that
            // AnswerInstalled(true) took effect before the start.
            var wechat = host.WaitFor<LoginPage>().FindByName<Image>("wechat");
            Assert.True(wechat.IsVisible);
            host.Tap(wechat);
        }

        [Fact]
        public void BindNumberToWeChatAccount()
        {
            // Set before AppDriver.Start so the login page comes up with the WeChat icon shown.
            WeChat.AnswerInstalled(true);
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                // WeChat's first sign-in makes an account without a number.
                SignInByWeChat(host);
                // A WeChat account without a number is sent to RegisterMobilePhonePage to bind
                // one.
                var page = host.WaitFor<RegisterMobilePhonePage>();
                screen.WaitFor(host, "[toast] 登录成功");
                // Kept to show that the bind below attaches the number to this same account rather
                // than making another.
                var uuid = Settings.Instance.UUID;
                Assert.False(string.IsNullOrEmpty(Settings.Instance.OpenId));

                var phone = AppDriver.NewPhone();
                // The number field is a composite control; the text goes into the BorderlessEntry
                // inside it.
                page.Find<MobilePhoneEntry>().Single().Find<BorderlessEntry>().Single().Text = phone;
                host.Tap(page.Find<TrackingButton>().Single());
                screen.WaitFor(host, "[toast] 短信验证码已发送。");
                // The server hands back the code it sent, so no real SMS is needed.
                page.FindByName<BorderlessEntry>("VCodeEntry").Text = _server.CodeSentTo(phone);
                host.Tap(page.Find<SfButton>().Single(b => b.Text == "绑定"));

                host.WaitFor<UpdateUserInfoPage>();
                Assert.Equal(uuid, Settings.Instance.UUID);
                Assert.Equal(phone, Settings.Instance.User.MobilePhone);
                // Stopped and started again so the next sign-in comes from a fresh app run; host
                // is reassigned, so the finally block stops the second run.
                host.Stop();

                // A later WeChat sign-in on a new start finds that account, number and all.
                host = AppDriver.Start(_server);
                SignInByWeChat(host);
                // With the number already bound, WeChat sign-in skips RegisterMobilePhonePage and
                // goes straight to the profile form.
                host.WaitFor<UpdateUserInfoPage>();
                Assert.Equal(uuid, Settings.Instance.UUID);
                Assert.Equal(phone, Settings.Instance.User.MobilePhone);
            }
            finally { WeChat.AnswerInstalled(false); host.Stop(); }
        }

        [Fact]
        public void NumberTakenMergesAccountsWhenConfirmed()
        {
            WeChat.AnswerInstalled(true);
            var host = AppDriver.Start(_server);
            using var screen = new PhoneScreen();
            try
            {
                var phone = AppDriver.NewPhone();
                // Creates a separate server account holding the number first, so binding it here
                // hits the number-taken case.
                ServerAccount(phone);
                SignInByWeChat(host);
                var page = host.WaitFor<RegisterMobilePhonePage>();
                // The WeChat account's uuid, expected to survive the merge.
                var uuid = Settings.Instance.UUID;
                page.Find<MobilePhoneEntry>().Single().Find<BorderlessEntry>().Single().Text = phone;
                host.Tap(page.Find<TrackingButton>().Single());
                page.FindByName<BorderlessEntry>("VCodeEntry").Text = _server.CodeSentTo(phone);
                // Kept so it can be tapped twice, once for each answer to the alert.
                var bind = page.Find<SfButton>().Single(b => b.Text == "绑定");

                // -12: the alert asks; cancelled, nothing is merged.
                host.Tap(bind);
                // The hidden loading indicator marks the bind request as finished, so the alert
                // line is already in screen.Lines when it is searched.
                screen.WaitFor(host, "Loading hidden");
                Assert.Contains(screen.Lines, l => l.Contains("该手机号已注册，是否合并两个账号？"));
                Assert.IsType<RegisterMobilePhonePage>(host.CurrentPage);
                Assert.True(string.IsNullOrEmpty(Settings.Instance.User.MobilePhone));

                // Confirmed: the other account is merged into this one, which signs in again with the number.
                Dialogs.QueuedChoices.Enqueue("确定");
                host.Tap(bind);
                screen.WaitFor(host, "[toast] 合并账号成功。");
                host.WaitFor<UpdateUserInfoPage>();
                // The uuid is unchanged, so the server account was merged into the WeChat one and
                // not the other way round.
                Assert.Equal(uuid, Settings.Instance.UUID);
                Assert.Equal(phone, Settings.Instance.User.MobilePhone);
            }
            finally { WeChat.AnswerInstalled(false); host.Stop(); }
        }

        [Fact]
        public void ProfilePageQRCodeAndLogout()
        {
            var host = AppDriver.Start(_server, firstLaunchOfVersion: false);
            using var screen = new PhoneScreen();
            try
            {
                var phone = SignUpToTabs(host, screen);
                var uuid = Settings.Instance.UUID;
                var page = OpenProfile(host);
                Assert.Contains(page.Find<Label>(), l => l.Text == phone);
                Assert.Contains(page.Find<Label>(), l => l.Text == "小明");

                host.Tap(page.Find<EditableTableItem>().Single(i => i.Title == "二维码"));
                var qr = host.WaitFor<QRCoePage>();
                var code = qr.FindByName<ZXing.Net.Mobile.Forms.ZXingBarcodeImageView>("qrCodeView");
                // Polls until the QR code holds the share link for this user's uuid, in the form
                // <address>/share/user?uuid=<uuid>; the second argument puts the actual value into
                // the failure message.
                Assert.True(host.RunUntil(() => code.BarcodeValue == $"{_server.Address}/share/user?uuid={uuid}", AppDriver.Timeout), code.BarcodeValue);
                host.Back();
                host.WaitFor<EditUserInfoPage>();

                // Looked up on the profile page object held from before the QR page, which is
                // shown again after Back.
                var logout = page.Find<SfButton>().Single(b => b.Text == "退出登录");
                host.Tap(logout); // the alert cancelled: still signed in
                // Pumps the UI so that a logout which wrongly went ahead would have reached
                // Settings and the page before the asserts.
                host.Pump(TimeSpan.FromMilliseconds(300));
                Assert.Equal(uuid, Settings.Instance.UUID);
                Assert.IsType<EditUserInfoPage>(host.CurrentPage);

                // Confirmed: signed out, settings cleared, back on the "my" tab.
                Dialogs.QueuedChoices.Enqueue("退出");
                host.Tap(logout);
                host.WaitFor<UserPage>();
                // Logout clears the user, the uuid, the session and the push-tag flag together.
                Assert.Null(Settings.Instance.User);
                Assert.True(string.IsNullOrEmpty(Settings.Instance.UUID));
                Assert.True(string.IsNullOrEmpty(Settings.Instance.JSESSIONID));
                Assert.False(Settings.Instance.SetTagsSucceed);
                // The tab shows the signed-out card, which leads to LoginPage.
                var card = host.CurrentPage.Find<UserCard>().Single();
                // The card's name label changes some time after logout, so it is polled rather
                // than read once.
                Assert.True(host.RunUntil(() => card.FindByName<Label>("LabelUserName").Text == "立即登录", AppDriver.Timeout), card.FindByName<Label>("LabelUserName").Text);
                host.Tap(card);
                host.WaitFor<LoginPage>();
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void ChangePhoneNumber()
        {
            var host = AppDriver.Start(_server, firstLaunchOfVersion: false);
            using var screen = new PhoneScreen();
            try
            {
                // The current number, masked, gets a code.
                var verify = RequestCodeForCurrentNumber(host, screen, out var phone);
                // The label masks the middle of the number: for an 11-digit number such as
                // 13800138000 it expects 138****8000, that is the first three digits, four stars
                // and the digits from index 7.
                Assert.Contains(verify.Find<Label>(), l => l.Text == $"请输入{phone.Substring(0, 3)}****{phone.Substring(7)}收到的验证码");
                verify.Find<BorderlessEntry>().Single().Text = _server.CodeSentTo(phone);
                host.Tap(verify.Find<SfButton>().Single(b => b.Text == "下一步"));

                // Then the new number and its code.
                var bind = host.WaitFor<BindMobilePhonePage>();
                var newPhone = AppDriver.NewPhone();
                // Entries in page order: [0] takes the new number, [1] its code.
                var entries = bind.Find<BorderlessEntry>().ToList();
                entries[0].Text = newPhone;
                host.Tap(bind.Find<TrackingButton>().Single());
                // The code is read for the new number, not the old one.
                entries[1].Text = _server.CodeSentTo(newPhone);
                host.Tap(bind.Find<SfButton>().Single(b => b.Text == "提  交"));

                screen.WaitFor(host, "[toast] 绑定手机号码成功");
                var profile = host.WaitFor<EditUserInfoPage>();
                Assert.Equal(newPhone, Settings.Instance.User.MobilePhone);
                Assert.Contains(profile.Find<Label>(), l => l.Text == newPhone);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void WrongCodeForCurrentNumber()
        {
            var host = AppDriver.Start(_server, firstLaunchOfVersion: false);
            using var screen = new PhoneScreen();
            try
            {
                var verify = RequestCodeForCurrentNumber(host, screen, out var phone);
                var code = _server.CodeSentTo(phone);
                // Makes a wrong six-digit code from the real one: 123456 becomes 123457, and
                // 999999 wraps to 0 and formats as 000000, so for a six-digit code it always
                // differs and keeps its length.
                verify.Find<BorderlessEntry>().Single().Text = ((int.Parse(code) + 1) % 1000000).ToString("D6");
                host.Tap(verify.Find<SfButton>().Single(b => b.Text == "下一步"));

                screen.WaitFor(host, "[toast] 验证码错误");
                Assert.IsType<BindNewMobilePhonePage>(host.CurrentPage);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void LaterStartLogsInAgainByUuid()
        {
            var host = AppDriver.Start(_server, firstLaunchOfVersion: false);
            // Declared outside the first using block so the values outlive the first app run.
            string root, uuid, session;
            using (var screen = new PhoneScreen())
            {
                try
                {
                    SignUpToTabs(host, screen);
                    // Where the first run stored its data; passed to the second start so that run
                    // finds the same stored user.
                    root = Android.Runtime.StandInSystem.DataRoot ?? Environment.GetEnvironmentVariable("ANDROID_STANDIN_ROOT");
                    uuid = Settings.Instance.UUID;
                    // The first run's session, used later to show that the second run made a new
                    // one.
                    session = Settings.Instance.JSESSIONID;
                }
                finally { host.Stop(); }
            }

            // The same phone started again: the stored user lands on the tabs and signs in anew with its uuid.
            host = AppDriver.Start(_server, Settings.Instance.User, firstLaunchOfVersion: false, root: root);
            try
            {
                host.WaitFor<HomePage>();
                // A non-empty session that differs from the first one shows a fresh sign-in by
                // uuid rather than a reused session.
                Assert.True(host.RunUntil(() => !string.IsNullOrEmpty(Settings.Instance.JSESSIONID) && Settings.Instance.JSESSIONID != session, AppDriver.Timeout),
                    "no new session");
                Assert.Equal(uuid, Settings.Instance.UUID);
                Assert.Equal("小明", Settings.Instance.User.NickName);
            }
            finally { host.Stop(); }
        }
    }
}
