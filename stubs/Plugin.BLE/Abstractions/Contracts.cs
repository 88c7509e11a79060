// Stand-in for the Plugin.BLE package (not the package itself): the radio's contracts, only the
// members the app and SelreLix.IO.Xamarin.BLE use.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        bool IsOn { get; }

        IAdapter Adapter { get; }
    }

    public enum ScanMode
    {
        LowPower,
        LowLatency,
    }

    public interface IAdapter
    {
        ScanMode ScanMode { get; set; }

        /// <summary>Milliseconds a scan runs before ScanTimeoutElapsed.</summary>
        int ScanTimeout { get; set; }

        bool IsScanning { get; }

        event EventHandler<DeviceEventArgs> DeviceDiscovered;

        event EventHandler ScanTimeoutElapsed;

        /// <summary>A connected device dropped the link (not asked to).</summary>
        event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;

        /// <summary>Completes when the scan times out or is stopped.</summary>
        Task StartScanningForDevicesAsync(CancellationToken cancellationToken = default);

        Task StopScanningForDevicesAsync();

        Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, CancellationToken cancellationToken = default);

        Task DisconnectDeviceAsync(IDevice device);
    }

    public enum DeviceState
    {
        Disconnected,
        Connecting,
        Connected,
    }

    public interface IDevice
    {
        Guid Id { get; }

        string Name { get; }

        int Rssi { get; }

        DeviceState State { get; }

        /// <summary>null when the device has no such service.</summary>
        Task<IService> GetServiceAsync(Guid id);
    }

    public interface IService
    {
        Guid Id { get; }

        /// <summary>null when the service has no such characteristic.</summary>
        Task<ICharacteristic> GetCharacteristicAsync(Guid id);
    }

    public interface ICharacteristic
    {
        Guid Id { get; }

        bool CanWrite { get; }

        bool CanUpdate { get; }

        /// <summary>The last value notified.</summary>
        byte[] Value { get; }

        event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        Task StartUpdatesAsync();

        Task StopUpdatesAsync();

        Task<bool> WriteAsync(byte[] data);
    }
}
