/*
 * Guides the user through a short queue of setup screens, then scans for BLE devices and binds the
 * one the user picks. Each button press takes the next screen from `settingsItems`. Once the queue
 * is empty, the page subscribes to the view model's scan events and the button starts scans
 * instead. `sessions` collects endpoints while a scan runs, and the scan-timeout handler filters
 * them and binds one. Navigating away removes the subscriptions, and returning restores them only
 * after the scan step is reached.
 */
using Acr.UserDialogs;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;
using Newtonsoft.Json.Linq;
using Prism.Navigation;
using SleepInterventionSystem.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class BindDevicePage : ContentPage, INavigationAware
    {
        BindDevicePageViewModel _vm;
        /// <summary>
        /// Setup screens waiting to be shown, consumed front to back and removed as each is
        /// displayed.
        /// </summary>
        List<SettingsItem> settingsItems = new List<SettingsItem>();
        List<BLEEndPoint> sessions = new List<BLEEndPoint>();
        /// <summary>
        /// Set once the setup queue is exhausted, so that `OnNavigatedTo` knows whether to
        /// re-subscribe to the scan events.
        /// </summary>
        bool scanStepReached;

        public BindDevicePage()
        {
            InitializeComponent();
            _vm = BindingContext as BindDevicePageViewModel;
            settingsItems.Add(new SettingsItem()
            {
                Title = "设备放置示意",
                Image = "BindDevice_Mattress_Settings_1",
                ButtonText = "确认"
            });
            settingsItems.Add(new SettingsItem()
            {
                Title = "开启设备电源",
                Image = "BindDevice_Mattress_Settings_2",
                ButtonText = "确认已开启"
            });
            DoNextAction();
        }

        private void DoNextAction()
        {
            // Two items are queued, so the constructor shows the first, the first click shows the
            // second, and the second click finds the list empty and enters the scan step.
            var previewSettingsItem = settingsItems.FirstOrDefault();
            if (previewSettingsItem != null)
            {
                Title = previewSettingsItem.Title;
                image.Source = ImageSource.FromFile(previewSettingsItem.Image);
                btn.Text = previewSettingsItem.ButtonText;
                settingsItems.Remove(previewSettingsItem);
            }
            else
            {
                _vm.DataProducerManager.SessionUpdated += DataProducerManager_SessionUpdated;
                _vm.DataProducerManager.ScanTimeoutElapsed += DataProducerManager_ScanTimeoutElapsed;
                scanStepReached = true;
                Title = "连接设备";
                btn.Text = "开始搜索";
                // Swaps the button's handler so further clicks start scans rather than advancing
                // setup screens.
                btn.Clicked -= SfButton_Clicked;
                btn.Clicked += BtnScan_Clicked;
            }
        }

        private async void BtnScan_Clicked(object sender, EventArgs e)
        {
            btn.IsEnabled = false;
            sessions.Clear();
            // The button is re-enabled at once only if `StartScan` returns false; otherwise it
            // stays disabled until the timeout handler enables it.
            btn.IsEnabled = !await _vm.StartScan();
        }

        private void DataProducerManager_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            // Runs on the main thread because it updates the button and shows dialogs.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _vm.UserDialogs.HideLoading();
                var filterSessions = _vm.CheckDeviceName(sessions);
                // If no collected endpoint passes the view model's name check, the scan is
                // reported as timed out and nothing is bound.
                if (filterSessions.Count <= 0)
                {
                    _vm.ScanTimeOut();
                }
                else
                {
                    BLEEndPoint session = null;
                    if (filterSessions.Count == 1)
                    {
                        session = filterSessions.First();
                    }
                    else
                    {
                        // An empty or null result leaves `session` null, so no bind happens. With
                        // duplicate titles, the first matching endpoint is chosen.
                        var result = await _vm.UserDialogs.ActionSheetAsync("发现多个设备，请选择其中一个", string.Empty,
                                "取消", null, filterSessions.Select(s => s.Title).ToArray());
                        if (!string.IsNullOrEmpty(result))
                        {
                            session = filterSessions.FirstOrDefault(s => s.Title == result);
                        }
                    }
                    if (session != null)
                    {
                        _vm.UserDialogs.ShowLoading("验证设备中");
                        await _vm.BindDevice(session);
                    }
                }
                btn.IsEnabled = true;
            });
        }

        private void DataProducerManager_SessionUpdated(object sender, SessionUpdateEventArgs e)
        {
            var session = e.Session;
            // Ignores sessions that are not BLE endpoints, and keeps only the first endpoint
            // reported for each `DeviceGuid`.
            if (session is BLEEndPoint bleEndPoint && !sessions.Any(s => s.DeviceGuid == bleEndPoint.DeviceGuid))
            {
                sessions.Add(bleEndPoint);
            }
        }

        private void SfButton_Clicked(object sender, EventArgs e)
        {
            DoNextAction();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            _vm.DataProducerManager.SessionUpdated -= DataProducerManager_SessionUpdated;
            _vm.DataProducerManager.ScanTimeoutElapsed -= DataProducerManager_ScanTimeoutElapsed;
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Before the scan step, no subscription exists yet; `DoNextAction` makes the first
            // one.
            if (scanStepReached)
            {
                _vm.DataProducerManager.SessionUpdated += DataProducerManager_SessionUpdated;
                _vm.DataProducerManager.ScanTimeoutElapsed += DataProducerManager_ScanTimeoutElapsed;
            }
        }
    }

    /// <summary>
    /// One setup screen: its page title, image file name and button caption.
    /// </summary>
    public class SettingsItem
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string ButtonText { get; set; }
    }
}
