/*
 * Runs one scan at a time on the shared adapter, identified by its own CancellationTokenSource
 * held in _scan. EndScan acts only for the scan that is current, so a late timeout or failure from
 * an older scan cannot end a newer one. Adapter events are hooked when a scan starts and unhooked
 * by EndScan, whether the scan stops, times out or fails to start. Found devices become end
 * points, are filtered, kept once each in Sessions, and announced on every report, repeats
 * included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;

namespace SelreLix.IO.Xamarin.BLE
{
    /// <summary>
    /// Scans for Bluetooth LE devices. StartScanAsync returns once the scan is under way; each
    /// device found comes as a BLEEndPoint through SessionUpdated, and ScanTimeoutElapsed follows
    /// after TimeOut unless StopScanAsync ends the scan first.
    /// </summary>
    public class BLEDataProducerManager : IDataProducerManager
    {
        readonly IAdapter _adapter;
        /// <summary>
        /// Locked when changed; Sessions hands out this same list.
        /// </summary>
        readonly List<IEndPoint> _sessions = new List<IEndPoint>();
        /// <summary>
        /// Non-null exactly while a scan runs.
        /// </summary>
        CancellationTokenSource _scan;
        IEndPoint _filter;

        public ICollection<IEndPoint> Sessions => _sessions;

        public bool IsScanning => _scan != null;

        public TimeSpan TimeOut { get; set; } = TimeSpan.FromSeconds(10);

        public event EventHandler<SessionUpdateEventArgs> SessionUpdated;

        public event EventHandler ScanTimeoutElapsed;

        public BLEDataProducerManager()
        {
            _adapter = CrossBluetoothLE.Current.Adapter;
        }

        /// <summary>
        /// Returns the error instead of throwing; null means the scan started. A running scan is
        /// stopped first, and the filter and sessions are replaced.
        /// </summary>
        public async Task<Exception> StartScanAsync(IEndPoint filter = null)
        {
            if (!CrossBluetoothLE.Current.IsOn)
            {
                return new InvalidOperationException("蓝牙未打开");
            }
            if (IsScanning)
            {
                await StopScanAsync();
            }
            _filter = filter;
            lock (_sessions)
            {
                _sessions.Clear();
            }
            var scan = new CancellationTokenSource();
            _scan = scan;
            _adapter.DeviceDiscovered += Adapter_DeviceDiscovered;
            _adapter.ScanTimeoutElapsed += Adapter_ScanTimeoutElapsed;
            // The adapter's timeout is in milliseconds, e.g. the default 10 s gives 10000.
            _adapter.ScanTimeout = (int)TimeOut.TotalMilliseconds;
            try
            {
                // The task is not awaited while it runs, so this returns once scanning has begun;
                // only a task that has already faulted is awaited, to bring its exception out.
                var task = _adapter.StartScanningForDevicesAsync(scan.Token);
                if (task.IsFaulted)
                {
                    await task;
                }
            }
            catch (Exception ex)
            {
                // Unhooks the events of the scan that failed to start.
                EndScan(scan);
                return ex;
            }
            return null;
        }

        public async Task<Exception> StopScanAsync()
        {
            var scan = _scan;
            if (scan == null)
            {
                return null;
            }
            // EndScan runs before cancelling, so no more devices or timeout are reported; a
            // failure stopping the radio is returned, not thrown.
            EndScan(scan);
            try
            {
                scan.Cancel();
                await _adapter.StopScanningForDevicesAsync();
            }
            catch (Exception ex)
            {
                return ex;
            }
            return null;
        }

        void EndScan(CancellationTokenSource scan)
        {
            if (_scan != scan)
            {
                return;
            }
            _scan = null;
            _adapter.DeviceDiscovered -= Adapter_DeviceDiscovered;
            _adapter.ScanTimeoutElapsed -= Adapter_ScanTimeoutElapsed;
        }

        private void Adapter_DeviceDiscovered(object sender, DeviceEventArgs e)
        {
            var session = ToEndPoint(e.Device);
            // The filter is compared by IsEquals against the end point built from this device.
            if (_filter != null && !_filter.IsEquals(session))
            {
                return;
            }
            lock (_sessions)
            {
                // A repeat is not stored again, but SessionUpdated below is still raised for it.
                if (!_sessions.Any(s => s.IsEquals(session)))
                {
                    _sessions.Add(session);
                }
            }
            SessionUpdated?.Invoke(this, new SessionUpdateEventArgs(session));
        }

        private void Adapter_ScanTimeoutElapsed(object sender, EventArgs e)
        {
            var scan = _scan;
            if (scan == null)
            {
                return;
            }
            // Unhooks and clears the scan before telling listeners, so IsScanning is false inside
            // their handlers.
            EndScan(scan);
            ScanTimeoutElapsed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The radio's guid of a device ends with its MAC address (as Plugin.BLE builds it on
        /// Android), e.g. 00000000-0000-0000-0000-c01122334455 gives C0:11:22:33:44:55.
        /// </summary>
        internal static BLEEndPoint ToEndPoint(IDevice device)
        {
            // The last 12 hex digits of the guid, split into six pairs.
            var digits = device.Id.ToString("N").Substring(20).ToUpperInvariant();
            var mac = string.Join(":", Enumerable.Range(0, 6).Select(i => digits.Substring(i * 2, 2)));
            return new BLEEndPoint
            {
                DeviceGuid = device.Id.ToString(),
                MacAddress = mac,
                Name = device.Name,
                Title = $"{device.Name}({mac})",
            };
        }
    }
}
