// Stand-in for the Plugin.BLE package (not the package itself): a simulated BLE device with a
// notify characteristic (service FFE0, characteristic FFE4) and a write characteristic (FFE5 /
// FFE9). Once the app listens, it sends its frame file at a steady pace; bytes written to it go
// to its firmware, whose answers come back as notifications.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE.Simulation
{
    /// <summary>
    /// Simulated device whose connection state is guarded by _sync. Connect uses up one allowed
    /// connection and opens a new link token. StartUpdatesAsync on the notify characteristic starts
    /// one background loop that notifies the frame-file frames every IntervalMs. Write feeds the
    /// firmware and notifies its answers 20 ms later. Disconnect, or a drop after DropAfterFrames,
    /// cancels the link token, which ends both.
    /// </summary>
    internal class SimulatedDevice : IDevice
    {
        public static readonly Guid NotifyService = Guid.Parse("0000ffe0-0000-1000-8000-00805f9b34fb");
        public static readonly Guid NotifyCharacteristic = Guid.Parse("0000ffe4-0000-1000-8000-00805f9b34fb");
        public static readonly Guid WriteService = Guid.Parse("0000ffe5-0000-1000-8000-00805f9b34fb");
        public static readonly Guid WriteCharacteristic = Guid.Parse("0000ffe9-0000-1000-8000-00805f9b34fb");

        readonly object _sync = new object();
        readonly SimulatedService _notifyService;
        readonly SimulatedService _writeService;
        readonly MattressFirmware _firmware;
        CancellationTokenSource _link;
        bool _streaming;
        int _connectionsUsed;

        public SimulatedDeviceSettings Settings { get; }

        public Guid Id => Settings.Id;

        public string Name => Settings.Name;

        /// <summary>
        /// Fixed from the setting in this stub, while a real device's signal strength changes from
        /// reading to reading.
        /// </summary>
        public int Rssi => Settings.Rssi;

        public DeviceState State { get; private set; } = DeviceState.Disconnected;

        /// <summary>Raised when the device drops the link by itself.</summary>
        public event EventHandler LinkLost;

        /// <summary>False once the device has used up the connections it accepts.</summary>
        public bool IsPresent => Settings.Connections <= 0 || _connectionsUsed < Settings.Connections;

        public SimulatedDevice(SimulatedDeviceSettings settings)
        {
            Settings = settings;
            _firmware = new MattressFirmware(settings);
            _notifyService = new SimulatedService(NotifyService, new SimulatedCharacteristic(this, NotifyCharacteristic, false, true));
            _writeService = new SimulatedService(WriteService, new SimulatedCharacteristic(this, WriteCharacteristic, true, false));
        }

        public Task<IService> GetServiceAsync(Guid id)
        {
            IService service = id == NotifyService ? _notifyService : id == WriteService ? _writeService : null;
            return Task.FromResult(service);
        }

        /// <summary>Returns false when the device is gone.</summary>
        internal bool Connect()
        {
            lock (_sync)
            {
                if (State == DeviceState.Connected)
                {
                    return true;
                }
                if (!IsPresent)
                {
                    return false;
                }
                _connectionsUsed++;
                _link = new CancellationTokenSource();
                _firmware.Reset();
                State = DeviceState.Connected;
                return true;
            }
        }

        internal void Disconnect()
        {
            lock (_sync)
            {
                _link?.Cancel();
                _link = null;
                _streaming = false;
                _notifyService.Characteristic.Notifying = false;
                State = DeviceState.Disconnected;
            }
        }

        /// <summary>Notifications switched on: the frame file starts.</summary>
        internal void StartStreaming()
        {
            CancellationToken token;
            lock (_sync)
            {
                if (State != DeviceState.Connected)
                {
                    return;
                }
                _notifyService.Characteristic.Notifying = true;
                if (_streaming)
                {
                    return;
                }
                _streaming = true;
                token = _link.Token;
            }
            var frames = Settings.LoadFrames();
            if (frames.Count == 0)
            {
                return;
            }
            Task.Run(async () =>
            {
                var sent = 0;
                var index = 0;
                try
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(Math.Max(Settings.IntervalMs, 1), token);
                        if (!_notifyService.Characteristic.Notifying)
                        {
                            continue;
                        }
                        if (index >= frames.Count)
                        {
                            if (!Settings.Loop)
                            {
                                break;
                            }
                            index = 0;
                        }
                        _notifyService.Characteristic.Notify(frames[index++]);
                        sent++;
                        if (Settings.DropAfterFrames > 0 && sent >= Settings.DropAfterFrames)
                        {
                            DropLink(token);
                            break;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                }
            });
        }

        void DropLink(CancellationToken token)
        {
            lock (_sync)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }
                Disconnect();
            }
            Console.WriteLine($"[Plugin.BLE stand-in] {Name}: link lost");
            LinkLost?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Bytes written by the app; answers are notified a moment later.</summary>
        internal bool Write(byte[] data)
        {
            CancellationToken token;
            lock (_sync)
            {
                if (State != DeviceState.Connected)
                {
                    return false;
                }
                token = _link.Token;
            }
            var answers = _firmware.Receive(data);
            if (answers.Count > 0)
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await Task.Delay(20, token);
                        foreach (var answer in answers)
                        {
                            if (_notifyService.Characteristic.Notifying && !token.IsCancellationRequested)
                            {
                                _notifyService.Characteristic.Notify(answer);
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                });
            }
            return true;
        }
    }

    internal class SimulatedService : IService
    {
        public Guid Id { get; }

        public SimulatedCharacteristic Characteristic { get; }

        public SimulatedService(Guid id, SimulatedCharacteristic characteristic)
        {
            Id = id;
            Characteristic = characteristic;
        }

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult<ICharacteristic>(id == Characteristic.Id ? Characteristic : null);
        }
    }

    internal class SimulatedCharacteristic : ICharacteristic
    {
        readonly SimulatedDevice _device;
        readonly object _notifyLock = new object();

        public Guid Id { get; }

        public bool CanWrite { get; }

        public bool CanUpdate { get; }

        public byte[] Value { get; private set; }

        internal bool Notifying { get; set; }

        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;

        public SimulatedCharacteristic(SimulatedDevice device, Guid id, bool canWrite, bool canUpdate)
        {
            _device = device;
            Id = id;
            CanWrite = canWrite;
            CanUpdate = canUpdate;
        }

        public Task StartUpdatesAsync()
        {
            if (!CanUpdate)
            {
                throw new InvalidOperationException("Characteristic does not support update.");
            }
            _device.StartStreaming();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only clears the flag in this stub, so the stream loop keeps running and skips frames
        /// until StartUpdatesAsync sets the flag again; the real plugin also switches notifications
        /// off on the device.
        /// </summary>
        public Task StopUpdatesAsync()
        {
            Notifying = false;
            return Task.CompletedTask;
        }

        public Task<bool> WriteAsync(byte[] data)
        {
            if (!CanWrite)
            {
                throw new InvalidOperationException("Characteristic does not support write.");
            }
            return Task.FromResult(_device.Write(data));
        }

        /// <summary>One notification at a time, so a handler reads its own Value.</summary>
        internal void Notify(byte[] data)
        {
            lock (_notifyLock)
            {
                Value = data;
                ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
            }
        }
    }
}
