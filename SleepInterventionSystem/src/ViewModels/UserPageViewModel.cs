/*
 * Backs the user profile page: it holds the signed-in user and exposes the commands the view binds
 * to for navigation, theme switching and sharing a WeChat mini-program. The user is re-read from
 * Helpers.Settings.Instance at construction, on activation and on navigation, so sign-in changes
 * made on other pages show up here. Several commands send the user to LoginPage when no user is
 * loaded. Every command except AnimationCommand gates itself with a base-class navigation
 * predicate as its can-execute check. Sharing checks WeChat installation, the stored UUID and the
 * user's QR code, in that order.
 */
using System.Reflection;
using System.Windows.Input;
using BRARENEX.XamPlugin.AudioPlayer;
using SelreLix.Core.Services;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Views;
using Syncfusion.SfPicker.XForms;
using WeChat.Core;
using WeChat.Core.Enums;
using WeChat.Core.Resp;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// NavigateAsync, RunTask, the AllowNavigation predicates and the OnActived hook used below
    /// come from ActiveAwareViewModelBase.
    /// </summary>
    public class UserPageViewModel : ActiveAwareViewModelBase
    {
        private string _description;

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        private IPageDialogService _pageDialogService;
        private INotifyService _notify;
        private Models.UserModel _user;
        public ICommand LoginCommand { get; }
        public ICommand DeviceListCommand { get; }
        public ICommand VIPCommand { get; }
        public ICommand XJCommand { get; }
        public ICommand FAQCommand { get; }
        public ICommand CustomerServiceCommand { get; }

        public ICommand GetCouponsCommand { get; }

        public ICommand AnimationCommand { get; }

        public ICommand AboutCommand { get; }

        public ICommand ShareMiniprogramCommand { get; }

        public Models.UserModel User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        private IWeChatHelper _weChatHelper;


        public UserPageViewModel(IPageDialogService pageDialogService, INotifyService notify, IWeChatHelper weChatHelper, INavigationService navigationService)
        : base(navigationService)
        {
            Title = "我  的";
            _pageDialogService = pageDialogService;
            _notify = notify;
            _weChatHelper = weChatHelper;
            // Subscribes to WeChat send results for as long as this view model lives.
            _weChatHelper.MessageSentToWX += WeChatHelper_MessageSentToWX;

            // May be null when nobody is signed in; the commands below branch on that.
            User = Helpers.Settings.Instance.User;
            CustomerServiceCommand = new Command(async () =>
            {
                await NavigateAsync($"CustomerService");
            }, AllowNavigation);
            LoginCommand = new Command(async () =>
            {
                if (User == null)
                    await NavigateAsync($"LoginPage");
                else
                    await NavigateAsync($"EditUserInfoPage");
            }, AllowNavigation);
            // Takes a command parameter, so its can-execute check is AllowNavigationWithArg; the
            // parameter itself is never read.
            DeviceListCommand = new Command(async (obj) =>
            {
                await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                {
                    // A running sleep session must be ended before leaving: confirming stops it
                    // and continues, while cancelling returns without navigating anywhere.
                    if (InterventionPage.SleepControl != null && InterventionPage.SleepControl.Status == ProcessStatus.IsStarted)
                    {
                        var value = await _pageDialogService.DisplayAlertAsync("提示", $"是否要结束{StringHelper.GetSleepTypeString()}", "确定", "取消");
                        if (value)
                            await InterventionPage.SleepControl?.Stop();
                        else
                            return;
                    }
                    // Navigates through NavigationService directly, inside the main-thread
                    // delegate.
                    if (User == null)
                        await NavigationService.NavigateAsync("LoginPage");
                    else
                        await NavigationService.NavigateAsync("DeviceListPage");
                }), true, true);
            }, AllowNavigationWithArg);
            VIPCommand = new Command(async () =>
            {
                // On iOS this command does nothing; every other platform opens ServiceListPage.
                if (Device.RuntimePlatform != "iOS")
                    await NavigateAsync($"ServiceListPage");
            }, AllowNavigation);
            XJCommand = new Command(async () =>
            {
                if (User == null)
                    await NavigateAsync($"LoginPage");
                else
                    await NavigateAsync($"QuestionInfoPage");
            }, AllowNavigation);
            FAQCommand = new Command(async () =>
            {
                await NavigateAsync($"FAQPage");
            }, AllowNavigation);

            GetCouponsCommand = new Command(async () =>
            {
                if (User == null)
                    await NavigateAsync($"LoginPage");
                else
                    await NavigateAsync($"CouponPage");
            }, AllowNavigation);

            // Has no can-execute predicate, so it is always enabled. The comparison ignores case,
            // so "LIGHT" switches to Dark, and any other value, including an unknown theme name,
            // switches to Light.
            AnimationCommand = new Command(() => 
            {
                if (ThemeHelper.CurrentTheme.ToLower() == "light")
                {
                    ThemeHelper.ChangeTheme("Dark");
                    return;
                }
                else
                {
                    ThemeHelper.ChangeTheme("Light");
                }
            });

            AboutCommand = new Command(async () =>
            {
                await NavigateAsync($"AboutPage");
            }, AllowNavigation);

            ShareMiniprogramCommand = new Command(async () =>
            {
                if (!_weChatHelper.IsWXAppInstalled)
                {
                    _notify.Long("请先安装微信再分享e关怀");
                    return;
                }
                // Sign-in is judged by the stored UUID here rather than by User.
                if (string.IsNullOrEmpty(Helpers.Settings.Instance.UUID))
                {
                    await NavigateAsync($"LoginPage");
                    _notify.Long("请先登录再分享e关怀");
                    return;
                }
                // When the QR code is missing, this invocation only shows a notice and requests
                // the code; nothing is shared until a later tap finds User.QRCode non-empty.
                if (string.IsNullOrEmpty(User.QRCode))
                {
                    _notify.Long("获取不到用户信息，请稍后再试");
                    await WebAPIHelper.GetUserQRCode();
                }
                else
                {
                    // Loads the share thumbnail embedded in the assembly that defines App and
                    // reads it into a byte array sized by the stream's Length.
                    var assembly = typeof(App).GetTypeInfo().Assembly;
                    var imageStream = assembly.GetManifestResourceStream("SleepInterventionSystem.Assets.ic_subscibe.jpg");
                    byte[] imageBytes = new byte[imageStream.Length];
                    imageStream.Read(imageBytes, 0, imageBytes.Length);
                    // The mini-program path carries the user's QR code and name as query values
                    // plus type=1; for example code "A1" and name "N" give
                    // "/pages/home/home?code=A1&name=N&type=1". The same text is passed as both
                    // title and description.
                    _weChatHelper.ShareMiniProgram("http://www.vendor.example", MiniprogramType.Release, "YOUR_MINIPROGRAM_ID",
                        "/pages/home/home?code=" + User.QRCode+ "&name="+ User.Name+ "&type=1", User.Name+ "邀请你关注TA的睡眠情况，点击接受邀请", User.Name+ "邀请你关注TA的睡眠情况，点击接受邀请", imageBytes);
                }
            }, AllowNavigation);
        }

        private void WeChatHelper_MessageSentToWX(object sender, WeChatResponseEventArgs<SendMessageToWXResp> e)
        {
            switch (e.Resp.ErrCode)
            {
                case ErrCode.ErrCommon:
                    break;
            }
        }

        /// <summary>
        /// Refreshes User each time the page becomes active again, such as when switching back to
        /// its tab.
        /// </summary>
        protected override void OnActived()
        {
            base.OnActived();
            User = Helpers.Settings.Instance.User;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Returning from a page that signed the user in or out refreshes the user too.
            User = Helpers.Settings.Instance.User;
        }

        public override void Destroy()
        {
            base.Destroy();
        }
    }
}
