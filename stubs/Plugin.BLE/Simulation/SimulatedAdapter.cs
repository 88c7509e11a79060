// Stand-in for the Plugin.BLE package (not the package itself): the radio, which finds and
// connects the simulated devices the SIS_BLE_DEVICES setting names (SimulatedDeviceSettings.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace Plugin.BLE.Simulation
{
    /// <summary>
    /// Simulated radio that is always on; its adapter reads the setting again at every scan and
    /// connect, reports each present, disconnected device 50 ms apart, then waits out the rest of
    /// ScanTimeout before raising ScanTimeoutElapsed.
    /// </summary>
    internal class SimulatedBluetoothLE : IBluetoothLE
    {
        /// <summary>
        /// Always true in this stub, whatever the host machine has; the real plugin reports the
        /// phone radio's actual state.
        /// </summary>
        public bool IsOn => true;

        public IAdapter Adapter { get; } = new SimulatedAdapter();
    }

    internal class SimulatedAdapter : IAdapter
    {
        readonly Dictionary<Guid, SimulatedDevice> _devices = new Dictionary<Guid, SimulatedDevice>();
        CancellationTokenSource _scan;

        public ScanMode ScanMode { get; set; } = ScanMode.LowPower;

        public int ScanTimeout { get; set; } = 10000;

        public bool IsScanning => _scan != null;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;

        public event EventHandler ScanTimeoutElapsed;

        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        /// <summary>
        /// Reads the setting; a device keeps its state (version, connections used) while its entry
        /// stays the same and is replaced, when not connected, once its entry changes.
        /// </summary>
        List<SimulatedDevice> LoadDevices()
        {
            var list = new List<SimulatedDevice>();
            lock (_devices)
            {
                foreach (var settings in SimulatedDeviceSettings.Load())
                {
                    if (!_devices.TryGetValue(settings.Id, out var device)
                        || (device.Settings.Source != settings.Source && device.State == DeviceState.Disconnected))
                    {
                        device = new SimulatedDevice(settings);
                        device.LinkLost += Device_LinkLost;
                        _devices[settings.Id] = device;
                    }
                    list.Add(device);
                }
            }
            return list;
        }

        void Device_LinkLost(object sender, EventArgs e)
        {
            DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs { Device = (IDevice)sender, ErrorMessage = "link lost" });
        }

        public async Task StartScanningForDevicesAsync(CancellationToken cancellationToken = default)
        {
            var scan = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _scan = scan;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                foreach (var device in LoadDevices().Where(d => d.IsPresent && d.State == DeviceState.Disconnected))
                {
                    await Task.Delay(50, scan.Token);
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }
                var rest = ScanTimeout - (int)watch.ElapsedMilliseconds;
                if (rest > 0)
                {
                    await Task.Delay(rest, scan.Token);
                }
            }
            catch (OperationCanceledException)
            {
                return;
            }
            finally
            {
                if (_scan == scan)
                {
                    _scan = null;
                }
            }
            ScanTimeoutElapsed?.Invoke(this, EventArgs.Empty);
        }

        public Task StopScanningForDevicesAsync()
        {
            _scan?.Cancel();
            _scan = null;
            return Task.CompletedTask;
        }

        public async Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, CancellationToken cancellationToken = default)
        {
            var device = LoadDevices().FirstOrDefault(d => d.Id == deviceGuid);
            // a link takes a moment to come up
            await Task.Delay(100, cancellationToken);
            if (device == null || !device.Connect())
            {
                throw new DeviceConnectionException(deviceGuid, $"Could not connect to device {deviceGuid}.");
            }
            return device;
        }

        public Task DisconnectDeviceAsync(IDevice device)
        {
            (device as SimulatedDevice)?.Disconnect();
            return Task.CompletedTask;
        }
    }
}
