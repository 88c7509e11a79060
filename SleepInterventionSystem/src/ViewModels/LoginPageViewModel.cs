/*
 * Drives the login page, which offers phone-and-password, phone-and-verification-code, WeChat and
 * Apple sign-in. Each path ends in the shared Login step once the web API returns no error
 * message. Login reads the user from Settings and sends them to phone registration, to profile
 * completion, or back out through GoBackCommand. WeChat sign-in spans several calls: the command
 * opens WeChat and shows a loading mask, the AuthorizationResponsed handler (attached in
 * OnNavigatedTo, detached in OnNavigatedFrom) finishes the server login, and OnResume clears the
 * mask if no response came back. Arriving on the page logs the stored user out.
 */
using SleepInterventionSystem.Helpers;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Navigation;
using Acr.UserDialogs;
using SelreLix.Core.Services;
using WeChat.Core;
using SleepInterventionSystem.Enums;
using WeChat.Core.Resp;
using SelreLix.Xamarin.Services;
using SelreLix.Xamarin;
using Prism.AppModel;
using Xamarin.Essentials;

namespace SleepInterventionSystem.ViewModels
{
    public class LoginPageViewModel : VCodePageViewModelBase, IApplicationLifecycleAware
    {
        /// <summary>
        /// Set once WeChat has been opened for authorization, while _returnFromWeChat is set when
        /// its response arrives; OnResume uses the pair to tell a WeChat trip with no answer from
        /// one that was answered.
        /// </summary>
        private bool _loginWithWeChat;
        private bool _returnFromWeChat;

        public IWeChatHelper _weChatHelper;

        private SelreLix.Core.Services.INotifyService _notify;

        public IUserDialogs UserDialogs { get; }

        private string password;
        public string Password
        {
            get => password;
            set => SetProperty(ref password, value);
        }

        private bool _isChecked;

        /// <summary>
        /// Bound to the agreement checkbox; only VCodeLoginCommand requires it to be ticked before
        /// sending a request.
        /// </summary>
        public bool isChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        private LoginType loginType;
        public LoginType LoginType
        {
            get => loginType;
            set => SetProperty(ref loginType, value);
        }

        public ICommand LoginCommand { get; }
        public ICommand VCodeLoginCommand { get; }
        public ICommand WeChatLoginCommand { get; }
        public ICommand AppleSignInCommand { get; }
        public ICommand RegisterCommand { get; }
        public ICommand GoBackCommand { get; }
        public ICommand ChangeLoginTypeCommand { get; }

        public ICommand ShowUserAgreementCommand { get; }

        public ICommand ShowPrivacyAgreementCommand { get; }

        public LoginPageViewModel(SelreLix.Core.Services.INotifyService notifyService, IUserDialogs userDialogs, IWeChatHelper weChatHelper, INavigationService navigationService)
            : base(notifyService, navigationService)
        {
            _notify = notifyService;

            UserDialogs = userDialogs;
            _weChatHelper = weChatHelper;

            // The page starts in verification-code mode, and ChangeLoginTypeCommand toggles
            // between the two modes.
            LoginType = LoginType.VCode;

            LoginCommand = new DelegateCommand(async () =>
            {
                // The password is sent as the lowercase hex MD5 digest of its UTF-8 bytes, two
                // characters per byte, so the 16-byte hash becomes a 32-character string; the
                // can-execute predicate keeps Password non-empty when this runs.
                using (var md5 = MD5.Create())
                {
                    var originalBytes = Encoding.UTF8.GetBytes(Password);
                    var encodedBytes = md5.ComputeHash(originalBytes);
                    var stringBuilder = new StringBuilder();
                    foreach (var b in encodedBytes)
                    {
                        stringBuilder.Append(b.ToString("x2"));
                    }
                    var response = await WebAPIHelper.Login(MobilePhone, stringBuilder.ToString(), string.Empty);
                    // A non-empty Message from the API means failure; an empty one means success,
                    // and Login then continues from the user held in Settings.
                    if (!string.IsNullOrEmpty(response.Message))
                    {
                        notifyService.Long($"登录失败。{response.Message}");
                    }
                    else
                    {
                        await Login();
                    }
                }
            }, () => ValidationHelper.CheckMobilePhone(this.MobilePhone) && !string.IsNullOrEmpty(Password))
            .ObservesProperty(() => MobilePhone)
            .ObservesProperty(() => Password);
            // Executability is re-evaluated when MobilePhone or VCode changes; CanNavigate is read
            // whenever the predicate runs, but a change to it alone does not trigger
            // re-evaluation.
            VCodeLoginCommand = new DelegateCommand(async () =>
            {
                if (!isChecked)
                {
                    _notify.Short("请先勾选同意e睡眠用户协议和隐私政策");
                    return;
                }
                // Runs on the main thread because it shows and hides the loading dialog around the
                // request.
                await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                {
                    UserDialogs.ShowLoading("登录中");
                    // Only VCode mode sends a request; in Password mode the loading dialog is
                    // shown and hidden with nothing in between.
                    if (loginType == LoginType.VCode)
                    {
                        var response = await WebAPIHelper.VCodeLogin(this.MobilePhone, this.VCode, DeviceInfo.Platform.ToString(), DeviceInfo.VersionString, DeviceInfo.Manufacturer, DeviceInfo.Model);
                        if (!string.IsNullOrEmpty(response.Message))
                        {
                            notifyService.Long(response.Message);
                        }
                        else
                        {
                            await Login();
                        }
                    }
                    UserDialogs.HideLoading();
                }));
                
            }, () => ValidationHelper.CheckMobilePhone(this.MobilePhone)
                    && !string.IsNullOrEmpty(this.VCode) && CanNavigate)
            .ObservesProperty(() => MobilePhone)
            .ObservesProperty(() => VCode);
            // Opening WeChat only starts the login, and the result arrives later through
            // WxChatHelper_AuthorizationResponsed. If WeChat is missing or fails to open, the
            // message is shown and the method returns with neither flag changed and no mask
            // displayed.
            WeChatLoginCommand = new Command(() =>
            {
                var message = string.Empty;
                try
                {
                    if (!_weChatHelper.IsWXAppInstalled) { message = "请先安装微信"; }
                    else { _weChatHelper.RequestUserInfo(); }
                }
                catch (Exception e)
                {
                    message = $"打开微信失败。{e.Message}";
                }

                if (!string.IsNullOrEmpty(message))
                {
                    notifyService.Long(message);
                    return;
                }
                // The flags are set only after a successful request, so OnResume knows a WeChat
                // round trip is pending; the mask stays up until the response handler or OnResume
                // hides it.
                _loginWithWeChat = true;
                _returnFromWeChat = false;
                UserDialogs.ShowLoading("登录中", MaskType.Gradient);
            });
            GoBackCommand = new Command(async () =>
            {
                await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                {
                    try
                    {
                        // On the first launch of this version the user goes to the device list.
                        // Otherwise the page goes back, and if that reports no success or
                        // navigation throws, the tabbed main page with home, history and user tabs
                        // is opened instead.
                        if (Settings.Instance.IsFirstLaunchForVersion18)
                        {
                            await NavigationService.NavigateAsync("DeviceListPage", true);
                        }
                        else
                        {
                            var response = await NavigationService.GoBackAsync();
                            if (!response.Success)
                            {
                                await NavigationService.NavigateAsync("MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage", true);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        await NavigationService.NavigateAsync("MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage", true);
                    }

                    // Set after every one of these paths, so the history page sees a reload
                    // request however the user left.
                    Views.HistoryPage.Reload = true;
                }));
            }, AllowNavigation);

            ChangeLoginTypeCommand = new Command(() =>
            {
                switch (LoginType)
                {
                    case LoginType.Password:
                        LoginType = LoginType.VCode;
                        break;
                    case LoginType.VCode:
                        LoginType = LoginType.Password;
                        break;
                }
                // Switching modes clears the entered code and the stored password field.
                VCode = string.Empty;
                password = string.Empty;
            });

            ShowUserAgreementCommand = new Command(() =>
            {
                // Opens the user agreement in the web view page, passing its title and address as
                // navigation parameters.
                NavigationService.NavigateAsync("WebViewPage", new NavigationParameters() { { "Title", "e睡眠用户协议" }, { "Source", "https://www.sleepcloud.example/vue-xm-examine/UserAgreement.html" } });
            });

            ShowPrivacyAgreementCommand = new Command(() =>
            {
                // Same as the agreement command, for the privacy policy page.
                NavigationService.NavigateAsync("WebViewPage", new NavigationParameters() { { "Title", "e睡眠隐私政策" }, { "Source", "https://www.sleepcloud.example/vue-xm-examine/privacyAgreement.html" } });
            });

            AppleSignInCommand = new Command(async () => {
                UserDialogs.ShowLoading("登录中");
                // If no Apple sign-in service is registered or no account comes back, the loading
                // dialog is hidden with no message.
                if (DependencyService.Get<IAppleSignInService>() is IAppleSignInService service)
                {
                    var account = await service.SignInAsync();
                    if (account != null)
                    {
                        System.Console.WriteLine(account.Name);
                        // Only the Apple user id is passed to this server login overload.
                        var response = await WebAPIHelper.Login(account.UserId);
                        if (!string.IsNullOrEmpty(response.Message))
                        {
                            notifyService.Long(response.Message);
                        }
                        else
                        {
                            await Login();
                        }
                    }
                }

                UserDialogs.HideLoading();
            });    
        }

        /// <summary>
        /// Completes a WeChat login. Setting _returnFromWeChat before any await keeps OnResume,
        /// which checks after a one-second delay, from treating this response as an unanswered
        /// trip.
        /// </summary>
        async void WxChatHelper_AuthorizationResponsed(object sender, WeChatResponseEventArgs<AuthorizationResp> e)
        {
            System.Console.WriteLine("WeChatHelper_AuthorizationResponsed. Resp.Message=" + e.Resp.Message);
            _loginWithWeChat = false;
            _returnFromWeChat = true;

            // A non-empty Message means authorization failed; a user cancellation is dismissed
            // silently, and any other error is shown.
            if (!string.IsNullOrEmpty(e.Resp.Message))
            {
                if (e.Resp.ErrCode != WeChat.Core.Resp.ErrCode.USER_CANCEL)
                {
                    _notify.Long(e.Resp.Message);
                }
                UserDialogs.HideLoading();
                return;
            }

            string errMessage = string.Empty;
            // The authorization code is exchanged with the server along with device details, and
            // errMessage stays empty unless the response carries a message.
            var response = await WebAPIHelper.LoginAsync(e.Resp.Code, DeviceInfo.Platform.ToString(),
                DeviceInfo.VersionString, DeviceInfo.Manufacturer, DeviceInfo.Model, string.Empty);
            if (response != null && !string.IsNullOrEmpty(response.Message))
            {
                errMessage = response.Message;
            }

            // The result is handled on the main thread because it shows notices, hides the dialog
            // and navigates.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (!string.IsNullOrEmpty(errMessage))
                {
                    _notify.Long($"登录失败。{errMessage}");
                    UserDialogs.HideLoading();
                }
                else
                {
                    await Login();
                    _notify.Short($"登录成功");
                    UserDialogs.HideLoading();
                }
            });
        }

        /// <summary>
        /// Shared final step for every sign-in path. It registers the device UUID with its dashes
        /// removed as a push tag, then sends a user with no phone number to phone registration and
        /// one with incomplete basic info to the profile page; only a user who passes both checks
        /// leaves through GoBackCommand.
        /// </summary>
        private async Task Login()
        {
            var user = Settings.Instance.User;

            NotificationService?.SetTags(new List<string>() { Settings.Instance.UUID.Replace("-", "") });//推送设置tag

            if (string.IsNullOrEmpty(user.MobilePhone))
            {
                await NavigationService.NavigateAsync(nameof(Views.RegisterMobilePhonePage));
                return;
            }
            if (!user.CheckBasicInfo())
            {
                await NavigationService.NavigateAsync(nameof(Views.UpdateUserInfoPage));
                return;
            }
            GoBackCommand.Execute(null);
        }


        /// <summary>
        /// Each visit logs out the stored user and subscribes to WeChat responses; OnNavigatedFrom
        /// unsubscribes, so a response after leaving does not run this page's login.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            _weChatHelper.AuthorizationResponsed += WxChatHelper_AuthorizationResponsed;
            Settings.Instance.Logout();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            _weChatHelper.AuthorizationResponsed -= WxChatHelper_AuthorizationResponsed;
        }

        /// <summary>
        /// After the app resumes, waits one second for a WeChat response; if WeChat was opened and
        /// none arrived, the flags are reset and the loading mask hidden so the page is usable
        /// again.
        /// </summary>
        public void OnResume()
        {
            System.Threading.Tasks.Task.Run(async () =>
            {
                await Task.Delay(1000);
                if (_loginWithWeChat && !_returnFromWeChat)
                {
                    _loginWithWeChat = false;
                    _returnFromWeChat = false;
                    UserDialogs.HideLoading();
                }
            });
        }

        /// <summary>
        /// Nothing is needed when the app goes to the background.
        /// </summary>
        public void OnSleep()
        {
        }
    }
}
