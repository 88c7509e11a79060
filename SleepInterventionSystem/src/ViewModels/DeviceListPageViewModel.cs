/*
 * Shows the saved mattress, sleep band and EEG device settings and handles device selection,
 * skipping and mattress firmware upgrade. The constructor reads the three entries once from
 * Settings.Instance.DeviceSettings, taking for each the first entry of its type, or null when none
 * is saved. Selecting a mattress opens BindDevicePage with the DeviceSettings passed under the key
 * nameof(DeviceSettings); every other type only gets a coming-soon toast. Upgrade asks the server
 * whether the mattress firmware needs updating, hands the answer to DeviceUpdateHelper, then
 * writes the settings back.
 */
using SelreLix.Core.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using System;
using System.Linq;
using System.Windows.Input;
using SleepInterventionSystem.Net.Api;
using Acr.UserDialogs;

namespace SleepInterventionSystem.ViewModels
{
    public class DeviceListPageViewModel : ViewModelBase
    {
        #region -- Private Field --

        private INotifyService _notifyService;
        private IUserDialogs _userDialogs;
        IPageDialogService _pageDialogService;
        #endregion

        #region -- Public Property --

        private DeviceSettings mattressDS;
        public DeviceSettings MattressDS
        {
            get { return mattressDS; }
            set { SetProperty(ref mattressDS, value); }
        }

        private DeviceSettings sleepBandDS;
        public DeviceSettings SleepBandDS
        {
            get { return sleepBandDS; }
            set { SetProperty(ref sleepBandDS, value); }
        }

        private DeviceSettings eEGDS;
        public DeviceSettings EEGDS
        {
            get { return eEGDS; }
            set { SetProperty(ref eEGDS, value); }
        }

        #endregion

        /// <summary>
        /// 选择设备
        /// </summary>
        public ICommand SelectDeviceCommand { get; }

        /// <summary>
        /// 跳过绑定设备
        /// </summary>
        public ICommand SkipCommand { get; }

        public ICommand UpgradeMattressCommand { get; }

        public DeviceListPageViewModel(INotifyService notifyService, IUserDialogs userDialogs, IPageDialogService pageDialogService, INavigationService navigationService)
            : base(navigationService)
        {
            _notifyService = notifyService;
            _userDialogs = userDialogs;
            _pageDialogService = pageDialogService;
            // These are not refreshed later, so changes made to the saved settings after
            // construction do not show up here.
            MattressDS = Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == Enums.DeviceType.Mattress);
            SleepBandDS = Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == Enums.DeviceType.SleepBand);
            EEGDS = Settings.Instance.DeviceSettings.FirstOrDefault(d => d.DeviceType == Enums.DeviceType.EEG);

            SelectDeviceCommand = new Xamarin.Forms.Command(
                async (para) =>
                {
                    // A command parameter that is not a DeviceSettings is ignored.
                    if (para is DeviceSettings deviceSettings)
                    {
                        switch (deviceSettings.DeviceType)
                        {
                            case DeviceType.Mattress:
                                NavigationParameters parameters = new NavigationParameters();
                                parameters.Add(nameof(DeviceSettings), deviceSettings);
                                await NavigationService.NavigateAsync("BindDevicePage", parameters);
                                break;
                            default:
                                notifyService.Short("新品上市，敬请期待...");
                                break;
                        }
                    }
                }
            );

            SkipCommand = new Xamarin.Forms.Command(
                async () =>
                {
                    // Builds a tabbed root page whose tabs are created from the createTab query
                    // values HomePage, HistoryPage and UserPage; the command can run only when
                    // AllowNavigation from the base class allows it.
                    await RunTask(NavigationService.NavigateAsync("MainPrismTabbedPage?createTab=HomePage&createTab=HistoryPage&createTab=UserPage", true));
                },
                AllowNavigation
            );

            UpgradeMattressCommand = new Xamarin.Forms.Command(() =>
            {
                Upgrade(MattressDS);
            });
        }

        public async void Upgrade(DeviceSettings deviceSettings)
        {
            // Both the serial UUID and the current firmware version are sent to the server check.
            // If either is empty the method stops here with a prompt to re-add the device, before
            // any loading dialog is shown.
            if (string.IsNullOrEmpty(deviceSettings.UUID) || string.IsNullOrEmpty(deviceSettings.CurrentVersion))
            {
                _notifyService.Long("设备序列号或固件版本未知，请重新添加设备");
                return;
            }

            string errMessage = string.Empty;
            _userDialogs.ShowLoading("检查固件更新中");
            var response = await WebAPIHelper.CheckMattressDevice(deviceSettings.UUID, deviceSettings.CurrentVersion);
            // A server Message takes precedence over any payload. With no Message and a Response
            // that is not a CheckMattressDeviceResp, errMessage stays empty and the method ends
            // without a toast.
            if (!string.IsNullOrEmpty(response.Message))
            {
                errMessage = "检查固件更新错误。" + response.Message;
            }
            else if (response.Response is CheckMattressDeviceResp respData)
            {
                DeviceUpdateHelper appUpdateHelper = new DeviceUpdateHelper(_notifyService, _userDialogs, _pageDialogService);
                // UpdateAsync reports failure as a non-empty string, which is then prefixed with
                // the upgrade-failed text.
                errMessage = await appUpdateHelper.UpdateAsync(respData.update, deviceSettings);
                // The settings are saved after every update attempt, whether or not it succeeded.
                Settings.Instance.UpdateDeviceSettings(deviceSettings, null);

                if (!string.IsNullOrEmpty(errMessage))
                {
                    errMessage = "固件升级失败，" + errMessage;
                }
            }

            if (!string.IsNullOrEmpty(errMessage))
            {
                _notifyService.Long(errMessage);
            }
            // The loading dialog stays up until the error toast, if any, has been issued.
            _userDialogs.HideLoading();
        }
    }
}
