/*
 * Backs the personal info page. It exposes the current user and the Settings singleton for
 * binding, and offers commands to bind a phone, open the QR code page, bind WeChat and log out.
 * Each time the page is shown the user is re-read from Settings.Instance; on a new navigation
 * WebAPIHelper.GetUserInfo is also called. Logout asks for confirmation, stops a running
 * intervention if there is one, clears the account through Settings.Instance.Logout and goes back.
 */
using SleepInterventionSystem.Models;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using System.Windows.Input;
using Prism.Services;
using SleepInterventionSystem.Views;
using SleepInterventionSystem.Enums;

namespace SleepInterventionSystem.ViewModels
{
    public class EditUserInfoPageViewModel : ViewModelBase
    {
        private UserModel _user;
        public UserModel User
        {
            get
            {
                return _user;
            }
            set { SetProperty(ref _user, value); }
        }

        public Settings Settings { get; set; }

        /// <summary>
        /// 绑定手机
        /// </summary>
        public ICommand BindMobilePhoneCommand { get; }

        public ICommand ShowQRCodeCommand { get; }

        /// <summary>
        /// 绑定微信
        /// </summary>
        public ICommand BindWeChatCommand { get; }

        /// <summary>
        /// 退出当前账户
        /// </summary>
        public ICommand LogoutCommand { get; }

        public EditUserInfoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService)
        {
            Title = "个人资料";
            User = Settings.Instance.User;
            Settings = Settings.Instance;
            BindMobilePhoneCommand = new Xamarin.Forms.Command(
                async () => 
                { 
                    await NavigationService.NavigateAsync("BindNewMobilePhonePage");
                }, AllowNavigation
            );

            ShowQRCodeCommand = new Xamarin.Forms.Command(
                async () =>
                {
                    if (string.IsNullOrEmpty(User.QRCode))
                    {
                        var apiResult = WebAPIHelper.GetUserQRCode();
                    }
                    // The QR code page is opened whether or not the user already had a QR code.
                    await NavigateAsync("QRCoePage", null);
                }, AllowNavigation
            );

            BindWeChatCommand = new Xamarin.Forms.Command(() =>
            {
                _ = User.BindWeChat;
            });

            LogoutCommand = new Xamarin.Forms.Command(
                async () => 
                {
                    string content = string.Empty;

                    // 如果当前有助眠正在进行
                    if (InterventionPage.SleepControl != null &&
                        InterventionPage.SleepControl.Status == Enums.ProcessStatus.IsStarted)
                    {
                        // The prompt names the running sleep type so the user sees that logging
                        // out also ends it.
                        content = $"是否要结束{StringHelper.GetSleepTypeString()}并退出当前账号?";
                    }
                    else
                    {
                        content = $"是否要退出当前账号?";
                    }

                    bool result = await pageDialogService.DisplayAlertAsync("提示", content, "退出", "取消");
                    if (result)
                    {
                        // The running state is checked again after the dialog because it may have
                        // changed while the prompt was open. Stop is awaited before Logout clears
                        // the account and the page goes back.
                        if (InterventionPage.SleepControl != null && 
                            InterventionPage.SleepControl.Status == Enums.ProcessStatus.IsStarted)
                        {
                            await InterventionPage.SleepControl.Stop();
                        }
                        Settings.Instance.Logout();
                        await NavigationService.GoBackAsync();
                    }
                });
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // The user is re-read on every arrival, including a return from a pushed page, so
            // changes made there appear here.
            User = Settings.Instance.User;

            // 从该页面跳转过来的都是新页面
            if (parameters.GetNavigationMode() == Prism.Navigation.NavigationMode.New)
            {
                var apiResult = WebAPIHelper.GetUserInfo();
            }
        }
    }

}
