/*
 * Checks that the user still controls the number stored in Settings.Instance.User. A verification
 * code is sent for the stored number and checked with VcodeCheck. On code 1 the app navigates to
 * BindMobilePhonePage, where the new number is bound. The MobilePhone property only holds a masked
 * copy for display. The number actually used comes straight from Settings.
 */
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class BindNewMobilePhonePageViewModel : VCodePageViewModelBase
    {
        public ICommand VerifyMobilePhoneCommand { get; }

        public DelegateCommand BackCommand { get; private set; }

        public BindNewMobilePhonePageViewModel(INotifyService notifyService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs, INavigationService navigationService) :
        base(notifyService, navigationService)
        {
            BackCommand = new DelegateCommand(BackPlanPage);

            VerifyMobilePhoneCommand = new DelegateCommand(async () =>
            {
                await RunTask(Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Once OnNavigatedTo has filled in the masked number, MobilePhone is
                    // non-empty, so in practice this guard waits on VCode.
                    if (!string.IsNullOrEmpty(MobilePhone) && !string.IsNullOrEmpty(VCode))
                    {
                        bool succeed = false;

                        userDialogs.ShowLoading("验证手机号中...");

                        WebAPIResponse response = await WebAPIHelper.VcodeCheck(Settings.Instance.User.MobilePhone, VCode);

                        if (response.Code == 1)
                        {
                            // A failed check shows the server message, if there is one, and the
                            // user stays on this page.
                            await this.NavigationService.NavigateAsync("BindMobilePhonePage", true);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(response.Message))
                            {
                                notifyService.Long(response.Message);
                            }
                        }

                        userDialogs.HideLoading();
                    }
                }));
            }, AllowNavigation)
                .ObservesProperty(() => MobilePhone)
                .ObservesProperty(() => VCode);
        }

        public async void BackPlanPage()
        {
            await NavigationService.GoBackAsync();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            NavigationMode mode = parameters.GetNavigationMode();
            // Only on a fresh navigation, so coming back to this page keeps whatever MobilePhone
            // already holds.
            if (mode == NavigationMode.New && Settings.Instance.User != null)
            {
                // The shown value is masked; VcodeCheck is given the stored number instead.
                this.MobilePhone = Settings.Instance.User.MobilePhone.Substring(0, 3) + "****" + Settings.Instance.User.MobilePhone.Substring(7, 4);
            }
        }

        public override bool CanRequestVCode()
        {
            // This validates the stored number, not the masked MobilePhone property. It assumes
            // Settings.Instance.User is set.
            if (!ValidationHelper.CheckMobilePhone(Settings.Instance.User.MobilePhone))
            {
                notifyService.Long("请输入正确的手机号码。");
                return false;
            }
            return true;
        }
    }
}
