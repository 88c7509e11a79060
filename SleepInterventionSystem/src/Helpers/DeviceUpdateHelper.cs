/*
 * Runs a firmware update of a mattress device over a BLE data producer: it opens the connection,
 * asks the device for its version, sends the firmware pack in 20-byte update messages and then
 * waits for the device to report the update result. DataProducer_DataReceived stores the version
 * and result replies in fields that the async methods poll with Stopwatch-bounded delay loops.
 * Each call first clears those fields, and the handlers must be attached before the producer is
 * opened or queried. On their normal path the update methods end by detaching the handlers and
 * closing the producer. The returned string holds a user-facing message when a step fails and is
 * empty when every step succeeds.
 */
using Acr.UserDialogs;
using BRARENEX.Device.Mattress.Codec;
using BRARENEX.Device.Mattress.Data;
using BRARENEX.Device.Mattress.Enums;
using BRARENEX.Standard.MattressUpdatePlugin;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;
using SelreLix.Core.Services;
using SelreLix.IO.Xamarin.BLE;
using Prism.Services;
using SleepInterventionSystem.Models;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using DataReceivedEventArgs = SelreLix.Core.IO.DataReceivedEventArgs;

namespace SleepInterventionSystem.Helpers
{
    public class DeviceUpdateHelper
    {
        /// <summary>
        /// Last failure message; each step goes on only while it is still empty, and it is the
        /// value the update methods return.
        /// </summary>
        private string _errMessage;
        /// <summary>
        /// Set once the pack-sending step has run; DataProducer_Opened checks it so that a reopened
        /// connection does not request the version again.
        /// </summary>
        private bool _updateDataSent;
        /// <summary>
        /// Written by DataProducer_DataReceived when a version reply arrives; null means no reply
        /// yet, which is what the polling loops wait on.
        /// </summary>
        private DecodeVersionData _versionData;
        /// <summary>
        /// Written by DataProducer_DataReceived when the device reports the update outcome; the
        /// result wait loops stop once it is non-null.
        /// </summary>
        private DecodeUpdateData _updateData;
        private readonly INotifyService _notifyService;
        private readonly IUserDialogs _userDialogs;
        private readonly IPageDialogService _pageDialogService;

        public DeviceUpdateHelper(
            INotifyService notifyService,
            IUserDialogs userDialogs,
            IPageDialogService pageDialogService)
        {
            _notifyService = notifyService;
            _userDialogs = userDialogs;
            _pageDialogService = pageDialogService;
        }

        /// <summary>
        /// Resolves the connection endpoint from the saved device settings and hands a fresh,
        /// unopened producer to the producer-based overload. Missing settings, UUID or endpoint
        /// return a message at once.
        /// </summary>
        public async Task<string> UpdateAsync(UpdateResp update, DeviceSettings deviceSettings)
        {
            if (deviceSettings == null || string.IsNullOrEmpty(deviceSettings.UUID) || deviceSettings.EndPoint == null)
                return "请先添加设备。";

            IEndPoint endPoint = null;
            // Only the mattress device type maps to an endpoint, looked up by its BLE device GUID;
            // any other type leaves endPoint null and yields the unsupported-connection message.
            switch (deviceSettings.DeviceType)
            {
                case Enums.DeviceType.Mattress:
                    endPoint = Settings.GetMattressEndPoint((deviceSettings.EndPoint as BLEEndPoint).DeviceGuid);
                    break;
            }

            if (endPoint == null)
                return "暂不支持该连接方式。";

            // AutoReconnect is off and isDataProducerOpened is false, so the overload opens the
            // producer itself and sends the version request from its Opened handler.
            return await UpdateAsync(
                update,
                deviceSettings,
                new BLEDataProducer(endPoint, new NewDataDecoder(), new NewDataEncoder()) { AutoReconnect = false },
                false);
        }

        /// <summary>
        /// Updates the device from a firmware file bundled as an embedded resource named by
        /// packageName rather than a downloaded pack. The version is requested and shown to the
        /// user, but the pack is sent whether or not a version arrived.
        /// </summary>
        public async Task<string> UpdateSleepBandAsync(DeviceSettings deviceSettings, string packageName)
        {
            _versionData = null;
            _updateData = null;
            _errMessage = string.Empty;
            IEndPoint endPoint = null;
            switch (deviceSettings.DeviceType)
            {
                case Enums.DeviceType.Mattress:
                    endPoint = Settings.GetMattressEndPoint((deviceSettings.EndPoint as BLEEndPoint).DeviceGuid);
                    break;
            }

            if (endPoint == null)
                return "暂不支持该连接方式。";

            IDataProducer dataProducer = new BLEDataProducer(endPoint, new NewDataDecoder(), new NewDataEncoder()) { AutoReconnect = false };
            // The handlers are attached before Open so that the version request goes out as soon
            // as the connection opens and its reply is captured.
            dataProducer.Opened += DataProducer_Opened1;
            dataProducer.DataReceived += DataProducer_DataReceived;
            var ret = await dataProducer.Open();
            if (!ret)
                _errMessage = "无法连接监测垫，请确认已打开蓝牙且监测垫已接通电源。";
            if (string.IsNullOrEmpty(_errMessage))
            {
                var watch = new Stopwatch();
                watch.Restart();
                // Checks every 5 seconds for up to 30 seconds; a reply that arrives just after a
                // check is seen only at the next one.
                while (watch.ElapsedMilliseconds < 30000 && _versionData == null)
                {
                    await Task.Delay(5000);
                }

                if (_versionData != null)
                    _userDialogs.Alert($"版本号：{_versionData.Version}");
                else
                    _userDialogs.Alert("未收到版本号");

                System.Reflection.Assembly assembly = typeof(App).GetTypeInfo().Assembly;
                // The resource name is built as SleepInterventionSystem.Assets.<packageName>.bin
                // inside the App assembly.
                Stream stream = assembly.GetManifestResourceStream("SleepInterventionSystem.Assets." + packageName + ".bin");
                var bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);

                byte[] updatePack = null;
                try
                {
                    // Any exception while building the pack becomes the firmware error message,
                    // and sending is skipped.
                    updatePack = Encoder.GetUpdateDataPack(bytes);
                }
                catch
                {
                    _errMessage = "下载固件失败，请确认网络连接正常后再试";
                }

                if (string.IsNullOrEmpty(_errMessage) && updatePack != null && updatePack.Length > 0)
                {
                    const int updateDataLength = 20;
                    var updateBytes = new byte[updateDataLength];
                    int index = 0;
                    // Sends only whole 20-byte chunks. For a 45-byte pack the bound is 45 - 19 =
                    // 26, so chunks start at 0 and 20 and index ends at 40, leaving 5 bytes for
                    // the tail message below. A 40-byte pack ends with index 40 and sends no tail.
                    for (index = 0; index < updatePack.Length - (updateDataLength - 1); index += updateDataLength)
                    {
                        Array.Copy(updatePack, index, updateBytes, 0, updateBytes.Length);
                        await dataProducer.Send(new NewMattressData()
                        {
                            DataType = DataType.Update,
                            Data = new EncodeUpdateData() { UpdateData = updateBytes },
                        });
                    }

                    if (index < updatePack.Length)
                    {
                        updateBytes = new byte[updatePack.Length - index];
                        Array.Copy(updatePack, index, updateBytes, 0, updateBytes.Length);
                        await dataProducer.Send(new NewMattressData()
                        {
                            DataType = DataType.Update,
                            Data = new EncodeUpdateData() { UpdateData = updateBytes },
                        });
                    }
                    // Marks the pack as sent before waiting for the device's result reply.
                    _updateDataSent = true;
                    await Task.Run(async () =>
                    {
                        watch.Restart();
                        // Waits up to about 60 seconds, checking every 5 seconds, for the update
                        // result. A missing reply, a failed result and success each set
                        // _errMessage below.
                        while (watch.ElapsedMilliseconds <= 60000 && _updateData == null)
                        {
                            await Task.Delay(5000);
                        }
                        watch.Stop();
                    });

                    if (_updateData == null)
                        _errMessage = "获取不到固件升级结果，请稍后再试";
                    else if (!_updateData.IsSucceed)
                        _errMessage = "升级固件失败，请重新升级";
                    else _errMessage = string.Empty;
                }
            }
            // The handlers are detached before closing so that this producer stops writing the
            // shared fields.
            dataProducer.Opened -= DataProducer_Opened1;
            dataProducer.DataReceived -= DataProducer_DataReceived;
            await dataProducer.Close();
            return _errMessage;
        }

        /// <summary>
        /// Opened handler for UpdateSleepBandAsync: sends a version request with no payload as soon
        /// as the connection opens, without awaiting the send.
        /// </summary>
        private void DataProducer_Opened1(object sender, EventArgs e)
        {
            var dataProducer = sender as IDataProducer;
            if (dataProducer != null)
                dataProducer.Send(new NewMattressData()
                {
                    DataType = DataType.Version,
                });
        }

        /// <summary>
        /// Records the server's latest version and asks the user unless the update is forced. It
        /// then requests the device version and sends the downloaded pack only when that version
        /// differs from update.version. On confirmed success it stores the new version and reports
        /// it to WebAPIHelper. Declining returns an empty string at once.
        /// </summary>
        public async Task<string> UpdateAsync(UpdateResp update, DeviceSettings deviceSettings, IDataProducer dataProducer, bool isDataProducerOpened = true)
        {
            if (dataProducer == null)
                return "请确认蓝牙已经打开。";

            // An update counts as available only when it has a non-empty URL; otherwise the else
            // branch sets LatestVersion to CurrentVersion.
            if (update != null && !string.IsNullOrEmpty(update.url))
            {
                deviceSettings.LatestVersion = update.version;
                bool shouldUpdate = true;
                // When is_force converts to true, the alert has a single button and shouldUpdate
                // stays true.
                if (!Convert.ToBoolean(update.is_force))
                    shouldUpdate = await _pageDialogService.DisplayAlertAsync("发现新固件", update.memo, "升级", "暂不升级");
                else
                    await _pageDialogService.DisplayAlertAsync("发现新固件", update.memo, "升级");
                if (!shouldUpdate)
                    return string.Empty;
                _userDialogs.ShowLoading("固件升级中，请耐心等待...");
                _versionData = null;
                _updateData = null;
                // Resetting the shared reply fields keeps a reply left over from an earlier run
                // from being taken as this run's answer.
                _updateDataSent = false;
                _errMessage = string.Empty;
                var watch = new Stopwatch();
                dataProducer.DataReceived += DataProducer_DataReceived;
                // An already open producer is queried at once; otherwise DataProducer_Opened sends
                // the version request after Open succeeds.
                if (isDataProducerOpened) await GetVersionData(dataProducer);
                else
                {
                    dataProducer.Opened += DataProducer_Opened;
                    var ret = await dataProducer.Open();
                    if (!ret)
                        _errMessage = "无法连接监测垫，请确认已打开蓝牙且监测垫已接通电源。";
                }

                if (string.IsNullOrEmpty(_errMessage))
                {
                    await Task.Run(async () =>
                    {
                        watch.Restart();
                        // Waits up to about 10 seconds, checking every second, for the version
                        // reply.
                        while (_versionData == null && watch.ElapsedMilliseconds <= 10000)
                        {
                            await Task.Delay(1000);
                        }
                        watch.Stop();
                    });

                    if (_versionData == null)
                        _errMessage = "无法获取到监测垫版本信息";
                    else
                    {
                        deviceSettings.CurrentVersion = _versionData.Version;
                        // Any difference triggers the update, not only an older device version; an
                        // equal version skips it and returns the empty message.
                        if (_versionData.Version != update.version)
                        {
                            await DownloadAndSendUpdateDataPackAsync(dataProducer, update);
                            if (string.IsNullOrEmpty(_errMessage))
                            {
                                await Task.Run(async () =>
                                {
                                    watch.Restart();
                                    while (watch.ElapsedMilliseconds <= 60000 && _updateData == null)
                                    {
                                        await Task.Delay(5000);
                                    }
                                    watch.Stop();
                                });

                                if (_updateData == null)
                                    _errMessage = "获取不到固件升级结果，请稍后再试";
                                else if (!_updateData.IsSucceed)
                                    _errMessage = "升级固件失败，请重新升级";
                                else
                                {
                                    deviceSettings.CurrentVersion = update.version;
                                    // Reports the new version with the device UUID only after the
                                    // device confirms success.
                                    WebAPIHelper.UpdateMattressDevice(deviceSettings.UUID, deviceSettings.CurrentVersion);
                                }
                            }
                        }
                    }
                }
            }
            else
                deviceSettings.LatestVersion = deviceSettings.CurrentVersion;
            // This cleanup also runs when no update was offered, so the producer passed in is
            // closed in that case as well.
            dataProducer.Opened -= DataProducer_Opened;
            dataProducer.DataReceived -= DataProducer_DataReceived;
            await dataProducer.Close();
            dataProducer = null;
            return _errMessage;
        }

        /// <summary>
        /// Sorts replies by type: Update replies go to _updateData and Version replies to
        /// _versionData, and each newer reply replaces the last. A payload of another class becomes
        /// null through as, and other messages are ignored.
        /// </summary>
        private void DataProducer_DataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data is NewMattressData data)
            {
                switch (data.DataType)
                {
                    case DataType.Update:
                        _updateData = data.Data as DecodeUpdateData;
                        break;

                    case DataType.Version:
                        _versionData = data.Data as DecodeVersionData;
                        break;
                }
            }
        }

        /// <summary>
        /// Requests the version when the connection opens, unless the pack has already been sent,
        /// so a later reopen of the same producer does not start a new version exchange.
        /// </summary>
        private async void DataProducer_Opened(object sender, EventArgs e)
        {
            var dataProducer = sender as IDataProducer;
            if (dataProducer != null && !_updateDataSent)
                await GetVersionData(dataProducer);
        }

        /// <summary>
        /// Downloads the pack from update.url, packs it with Encoder.GetUpdateDataPack and sends it
        /// as 20-byte update messages plus a shorter tail, split as traced in UpdateSleepBandAsync.
        /// Any exception from downloading or packing sets the download error message, and nothing
        /// is sent.
        /// </summary>
        private async Task DownloadAndSendUpdateDataPackAsync(IDataProducer dataProducer, UpdateResp update)
        {
            byte[] updatePack = null;
            try
            {
                updatePack = Encoder.GetUpdateDataPack(
                    await Downloader.DownloadUpdatePackAsync(update.url, 100));
            }
            catch (Exception e)
            {
                _errMessage = "下载固件失败，请确认网络连接正常后再试";
            }

            if (string.IsNullOrEmpty(_errMessage) && updatePack != null && updatePack.Length > 0)
            {
                const int updateDataLength = 20;
                var updateBytes = new byte[updateDataLength];
                int index = 0;
                for (index = 0; index < updatePack.Length - (updateDataLength - 1); index += updateDataLength)
                {
                    Array.Copy(updatePack, index, updateBytes, 0, updateBytes.Length);
                    await dataProducer.Send(new NewMattressData()
                    {
                        DataType = DataType.Update,
                        Data = new EncodeUpdateData() { UpdateData = updateBytes },
                    });
                }

                if (index < updatePack.Length)
                {
                    updateBytes = new byte[updatePack.Length - index];
                    Array.Copy(updatePack, index, updateBytes, 0, updateBytes.Length);
                    await dataProducer.Send(new NewMattressData()
                    {
                        DataType = DataType.Update,
                        Data = new EncodeUpdateData() { UpdateData = updateBytes },
                    });
                }
            }
            // Set even when the download failed; the caller checks _errMessage before waiting for
            // a result.
            _updateDataSent = true;
        }

        private async Task GetVersionData(IDataProducer dataProducer)
        {
            // The version request carries an empty EncodeVersionData payload; the reply comes back
            // through DataProducer_DataReceived.
            await dataProducer.Send(new NewMattressData()
            {
                DataType = DataType.Version,
                Data = new EncodeVersionData(),
            });
        }
    }
}
