/*
 * Finds a mattress over BLE, checks that it answers, and registers it with the server.
 * OnNavigatedTo reads the passed DeviceSettings and prepares a scan manager and name prefixes.
 * StartScan makes sure the adapter is usable and then starts scanning, and CheckDeviceName narrows
 * the results. For a chosen device, CheckValidDevice opens a connection. The Opened and
 * DataReceived handlers then request the version and the device ID in turn, storing replies in
 * fields that CheckValidDevice polls before calling the bind API and the update helper. BindDevice
 * records the endpoint only on success, and OnNavigatedFrom persists the settings only when that
 * endpoint is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;
using SelreLix.Core.Services;
using SelreLix.IO.Xamarin.BLE;
using Plugin.Settings;
using Prism.Navigation;
using Prism.Services;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class BindDevicePageViewModel : ViewModelBase
    {
        DeviceSettings deviceSettings;
        public IUserDialogs UserDialogs;
        SelreLix.Core.Services.INotifyService notifyService;
        IPageDialogService _pageDialogService;
        /// <summary>
        /// Stays null until BindDevice succeeds; OnNavigatedFrom treats a non-null value as the
        /// signal to save the bound device.
        /// </summary>
        IEndPoint endPoint;
        IBluetoothService _bluetoothService;

        /// <summary>
        /// Assigned in OnNavigatedTo only when the communication type is BLE.
        /// </summary>
        internal IDataProducerManager DataProducerManager { get; set; }

        /// <summary>
        /// Lower-case name prefixes used by CheckDeviceName; set only for the Mattress device type
        /// and otherwise left null.
        /// </summary>
        public string[] DeviceNameFilter { get; private set; }

        public DeviceSettings DeviceSettings
        {
            get => deviceSettings;
            set => SetProperty(ref deviceSettings, value);
        }

        public IEndPoint EndPoint
        {
            get => endPoint;
            set => SetProperty(ref endPoint, value);
        }

        /// <summary>
        /// These three are filled during CheckValidDevice and copied into DeviceSettings by
        /// OnNavigatedFrom.
        /// </summary>
        string _currentVersion;
        string _latestVersion;
        string _uuid;
        /// <summary>
        /// Written by DataProducer_DataReceived as replies arrive; CheckValidDevice waits until
        /// both version and device-ID data are non-null.
        /// </summary>
        DecodeVersionData _versionData;
        DecodeDeviceIDData _deviceIdData;
        DecodeUpdateData _updateData;
        public BindDevicePageViewModel(
            IUserDialogs userDialogs,
            INotifyService notifyService,
            IPageDialogService pageDialogService,
            IBluetoothService bluetoothService,
            INavigationService navigationService)
                : base(navigationService)
        {
            UserDialogs = userDialogs;
            this.notifyService = notifyService;
            _pageDialogService = pageDialogService;
            _bluetoothService = bluetoothService;
        }

        public async Task<bool> StartScan()
        {
            MessagingCenter.Send<object>(this, "UseBluetooth");

            {
                // Only the BLE and Bluetooth types go through the adapter checks; any other type
                // goes straight to scanning.
                switch (DeviceSettings.CommunicationType)
                {
                    case CommunicationType.BLE:
                    case CommunicationType.Bluetooth:
                        // A disabled adapter stops here, while one that is merely closed is opened
                        // below.
                        if (!_bluetoothService.IsEnabled)
                        {
                            notifyService.Long("蓝牙不可用，无法搜索设备");
                            return false;
                        }
                        bool delay = false;
                        bool openSucceed = true;
                        // delay records that the adapter was opened by this call and needs time to
                        // settle.
                        if (!_bluetoothService.IsOpen)
                        {
                            openSucceed = _bluetoothService.Open();
                            delay = true;
                        }
                        if (openSucceed)
                        {
                            // Permissions are requested only after a successful open, and a
                            // refused request counts as a failure.
                            openSucceed = await _bluetoothService.RequestPermissions();
                        }
                        if (openSucceed && delay)
                        {
                            // The 2-second wait happens only when this method opened the adapter,
                            // before IsOpen is checked again.
                            await Task.Delay(2000);
                        }
                        if (!openSucceed || !_bluetoothService.IsOpen)
                        {
                            notifyService.Long("打开蓝牙失败，无法搜索到设备");
                            return false;
                        }
                        break;
                }
            }
            // On success the loading indicator stays up; DoNotCheckValidDevice or CheckValidDevice
            // hides it later.
            UserDialogs.ShowLoading("设备搜索中");

            var error = await DataProducerManager.StartScanAsync();
            if (error != null)
            {
                notifyService.Long(error.Message);
                UserDialogs.HideLoading();
            }
            return error == null;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a fresh navigation reinitialises; returning to this page keeps the existing
            // settings and scan manager.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // The caller must pass a DeviceSettings under "DeviceSettings"; a null value makes
                // the switch below throw.
                DeviceSettings = (DeviceSettings)parameters["DeviceSettings"];
                switch (DeviceSettings.CommunicationType)
                {
                    case CommunicationType.BLE:
                        DataProducerManager = new BLEDataProducerManager { TimeOut = TimeSpan.FromSeconds(10) };
                        break;
                   
                }

                switch (DeviceSettings.DeviceType)
                {
                    case DeviceType.Mattress:
                        DeviceNameFilter = new[] { "tv", "eh" };
                        break;
                }

            }
        }

        /// <summary>
        /// Keeps devices whose trimmed, lower-cased name starts with any prefix, grouped by prefix
        /// order. For example, with "tv" and "eh", the names "TV-01", " eh2" and "abc" give "TV-01"
        /// and " eh2". With no filter or no match, the unfiltered list is returned.
        /// </summary>
        public List<BLEEndPoint> CheckDeviceName(List<BLEEndPoint> sessions)
        {
            if (this.DeviceNameFilter == null || this.DeviceNameFilter.Length == 0)
            {
                return sessions;
            }
            var endPoints = new List<BLEEndPoint>();
            foreach (var deviceNameFilter in DeviceNameFilter)
            {
                endPoints.AddRange((sessions).Where(s => !string.IsNullOrEmpty(s.Name) && s.Name.Trim().ToLower().StartsWith(deviceNameFilter)));
            }

            if (endPoints.Count == 0)
            {
                return sessions;
            }

            return endPoints.ToList();
        }

        /// <summary>
        /// Accepts the device without probing it; its only effect is hiding the loading indicator.
        /// </summary>
        public bool DoNotCheckValidDevice(BLEEndPoint session)
        {
            UserDialogs.HideLoading();
            return true;
        }
            

        public async Task<bool> CheckValidDevice(BLEEndPoint session)
        {
            string errMessage = string.Empty;
            WebAPIResponse response = null;
            // Clearing these first keeps replies from an earlier attempt from satisfying the wait
            // loop below.
            _versionData = null;
            _deviceIdData = null;
            _updateData = null;
            _currentVersion = _latestVersion = _uuid = string.Empty;
            
            // AutoReconnect is off, so a link dropped during the probe is not retried.
            var dataProducer = new BLEDataProducer(Settings.GetMattressEndPoint(session.DeviceGuid), new NewDataDecoder(), new NewDataEncoder())
            {
                AutoReconnect = false,
            };
                
                // Handlers are attached before Open so the Opened handler can send the first
                // request as soon as the link is up.
                dataProducer.Opened += DataProducer_Opened;
                dataProducer.DataReceived += DataProducer_DataReceived;
                bool succeed = await dataProducer.Open();
            if (succeed)
            {
                // Polls once a second and stops as soon as both replies are in; the last check
                // runs at about 10 seconds, so the wait can reach about 11 seconds.
                await Task.Run(async () =>
                {
                    System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                    watch.Start();
                    while ( watch.ElapsedMilliseconds <= 10 * 1000 &&(_versionData == null || _deviceIdData == null))
                    {
                        await Task.Delay(1000);
                    }
                    watch.Stop();
                });
                if (_versionData == null || _deviceIdData == null)
                {
                    errMessage = "请求设备信息失败";
                }
                else
                {
                    // Turns the UID bytes into hex without dashes, so {0x0A, 0x1B} becomes "0A1B";
                    // this string is passed as two of the bind arguments.
                    string uuid = BitConverter.ToString(_deviceIdData.UID).Replace("-","");
                    if (string.IsNullOrEmpty(session.MacAddress))
                    {
                        errMessage = "蓝牙地址读取失败";
                    }
                    else
                    {
                        dataProducer.DataReceived -= DataProducer_DataReceived;
                        // Arguments are the signed-in user's UUID, the device hex id, the MAC
                        // address, the hex id again and the firmware version.
                        response = await WebAPIHelper.BindMattress(Settings.Instance.UUID, uuid, session.MacAddress, uuid, _versionData.Version);
                        // Code 1 counts as success only when the payload is a BindMattressResp;
                        // any other payload type, or any other code, turns response.Message into
                        // the error.
                        if (response.Code == 1)
                        {
                            switch (response.Response)
                            { 
                                case SleepInterventionSystem.Net.Api.BindMattressResp bindMattressResp:
                                    dataProducer.DataReceived -= DataProducer_DataReceived;
                                    _uuid = uuid;
                                    DeviceSettings deviceSettings = new DeviceSettings { UUID = _uuid, DeviceType = DeviceType.Mattress, CurrentVersion = _versionData.Version, LatestVersion = _latestVersion };
                                    DeviceUpdateHelper deviceUpdateHelper = new DeviceUpdateHelper(notifyService, UserDialogs, _pageDialogService);
                                    // UpdateAsync receives the open connection and may change the
                                    // versions in deviceSettings; an empty returned string is
                                    // treated as success.
                                    errMessage = await deviceUpdateHelper.UpdateAsync(bindMattressResp.update, deviceSettings, dataProducer, true);
                                    // Versions are read back after the update so OnNavigatedFrom
                                    // saves the values the update left.
                                    this._currentVersion = deviceSettings.CurrentVersion;
                                    this._latestVersion = deviceSettings.LatestVersion;
                                    if (string.IsNullOrEmpty(errMessage))
                                    {
                                        // The coupon is offered only when it is still unused, and
                                        // it is redeemed only if the user answers yes.
                                        if (!bindMattressResp.coupon_used && await _pageDialogService.DisplayAlertAsync("提示", "是否使用此监测垫赠送的智能助眠体验券？此券仅供一个账号使用。", "是", "否"))
                                        {
                                            response = await WebAPIHelper.UseMattressCoupon(uuid, Settings.Instance.UUID);
                                            // A non-empty Message is shown to the user; otherwise
                                            // the user info is reloaded.
                                            if (!string.IsNullOrEmpty(response.Message))
                                                notifyService.Long(response.Message);
                                            else
                                                WebAPIHelper.GetUserInfo();
                                        }
                                    }
                                    break;
                                default:
                                    errMessage = response.Message;
                                    break;
                            }
                        }
                        else
                        {
                            errMessage = response.Message;
                        }
                    }
                }
            }
            else
            {
                errMessage = "连接设备失败";
            }

            // Cleanup runs on every path, so the connection lives only for this check and the bind
            // that follows.
            dataProducer.Opened -= DataProducer_Opened;
            dataProducer.DataReceived -= DataProducer_DataReceived;
            dataProducer.Close();
            UserDialogs.HideLoading();
            // Any collected message means failure and is shown after a common failure prefix.
            if (!string.IsNullOrEmpty(errMessage))
            {
                notifyService.Long($"添加设备失败。{errMessage}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// First step of the handshake: once the link opens, ask for the firmware version.
        /// </summary>
        private void DataProducer_Opened(object sender, EventArgs e)
        {
            if (sender is IDataProducer dataProducer)
            {
                dataProducer.Send(new NewMattressData { DataType = DataType.Version, Data = new EncodeVersionData() });
            }
        }

        /// <summary>
        /// Receiving the version reply sends the device-ID request, so the ID is asked for only
        /// after the version arrives. Payloads are cast with as, so an unexpected payload type
        /// leaves its field null and the wait continues.
        /// </summary>
        private void DataProducer_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data is NewMattressData newMattressData)
            {
                switch (newMattressData.DataType)
                {
                    case DataType.Version:
                        _versionData = newMattressData.Data as DecodeVersionData;
                        if (sender is IDataProducer d)
                        {
                            d.Send(new NewMattressData { DataType = DataType.DeviceID });
                        }
                        break;
                    case DataType.DeviceID:
                        _deviceIdData = newMattressData.Data as DecodeDeviceIDData;
                        break;
                    case DataType.Update:
                        _updateData = newMattressData.Data as DecodeUpdateData;
                        break;
                }
            }
        }


        /// <summary>
        /// EndPoint is set only when the check succeeds, which is what lets OnNavigatedFrom save
        /// this device.
        /// </summary>
        public async Task BindDevice(BLEEndPoint session)
        {
            bool succeed = await CheckValidDevice(session);
            if (succeed)
            {
                EndPoint = session;
                notifyService.Long("成功添加设备");
                await NavigationService.GoBackAsync();
            }
        }

        public void ScanTimeOut()
        {
            notifyService.Long("未搜索到设备，请确认设备已开启");
        }

        /// <summary>
        /// Always stops the scan when leaving the page; settings are saved only if a device was
        /// bound.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            if (DataProducerManager != null)
            {
                DataProducerManager.StopScanAsync();
            }
            if (EndPoint != null)
            {
                if (DeviceSettings != null)
                {
                    // Overwrites the stored versions and UUID with the values gathered during
                    // CheckValidDevice.
                    DeviceSettings.CurrentVersion = _currentVersion;
                    DeviceSettings.LatestVersion = _latestVersion;
                    DeviceSettings.UUID = _uuid;
                }
                Settings.Instance.UpdateDeviceSettings(DeviceSettings, EndPoint);
            }
        }

    }
}
