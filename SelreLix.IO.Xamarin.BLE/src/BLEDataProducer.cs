/*
 * Keeps one Bluetooth LE link behind the IDataProducer contract. Every connect, release and
 * connection-lost cleanup runs under a one-slot semaphore, so Open, Close, background retries and
 * the adapter's event never change the device and characteristic fields at the same moment. The
 * _closing flag is set by Close and cleared by Open and Reconnect; it is what makes an attempt or
 * retry loop already under way give up. _reconnecting lets only one retry task exist.
 * Notifications flow from each subscribed characteristic through every decoder in turn, and each
 * decoded item is raised as its own DataReceived event once the decoder lock is let go.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using SelreLix.Core.Codec;
using SelreLix.Core.IO;
using SelreLix.Core.IO.BLE;

namespace SelreLix.IO.Xamarin.BLE
{
    /// <summary>
    /// A link to one Bluetooth LE device, given as a BLEEndPoint: Open connects within TimeOut
    /// and listens on the notify characteristics, whose bytes go through the decoders to
    /// DataReceived; Send writes what the first encoder gives (the data's own bytes without one)
    /// to the first write characteristic found.
    /// A failed Open, or a link the device drops, is retried in the background every
    /// ReconnectInterval while AutoReconnect is on, up to MaxReconnectTime tries; then State
    /// becomes ReconnectFailed (Reconnect starts over). Close ends the link and any retrying.
    /// </summary>
    public class BLEDataProducer : IDataProducer
    {
        /// <summary>
        /// Taken from CrossBluetoothLE at construction. Its connection-lost event fires for any
        /// device, so the handler compares device ids before acting.
        /// </summary>
        readonly IAdapter _adapter;
        /// <summary>
        /// Every use shown locks the list itself, because decoders can be added while notifications
        /// are being decoded.
        /// </summary>
        readonly List<IDataDecoder> _decoders = new List<IDataDecoder>();
        /// <summary>
        /// Locked the same way as the decoders; Send reads it under that lock.
        /// </summary>
        readonly List<IDataEncoder> _encoders = new List<IDataEncoder>();
        /// <summary>
        /// Filled by ConnectAsync as characteristics are subscribed; ReleaseAsync unsubscribes and
        /// clears them.
        /// </summary>
        readonly List<ICharacteristic> _notifyCharacteristics = new List<ICharacteristic>();
        /// <summary>
        /// Held across awaits, which a lock statement cannot do; one connect, release or drop
        /// cleanup at a time.
        /// </summary>
        readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Null whenever not connected. Send copies it to a local first, so a release that runs
        /// meanwhile cannot null it between the check and the write.
        /// </summary>
        ICharacteristic _writeCharacteristic;
        /// <summary>
        /// Non-null means a link is held; ConnectAsync returns true at once while it is set.
        /// </summary>
        IDevice _device;
        bool _closing;
        /// <summary>
        /// 1 while a retry task exists, 0 otherwise; changed only through Interlocked.
        /// </summary>
        int _reconnecting;

        public IEndPoint EndPoint { get; set; }

        public DataProducerState State { get; private set; } = DataProducerState.Disconnected;

        public TimeSpan TimeOut { get; set; } = TimeSpan.FromSeconds(10);

        public bool AutoReconnect { get; set; } = true;

        public TimeSpan ReconnectInterval { get; set; } = TimeSpan.FromSeconds(3);

        public int MaxReconnectTime { get; set; } = int.MaxValue;

        public event EventHandler Opened;

        public event EventHandler Closed;

        public event DataReceivedEventHandler DataReceived;

        public event DataProducerStateChangedEventHandler StateChanged;

        public event EventHandler<IoExceptionEventArgs> ExceptionCaught;

        public BLEDataProducer(IEndPoint endPoint, IDataDecoder dataDecoder)
            : this(endPoint, dataDecoder, null)
        {
        }

        /// <summary>
        /// A null decoder or encoder is simply not added; with no encoder, Send falls back to the
        /// data's own ToBytes.
        /// </summary>
        public BLEDataProducer(IEndPoint endPoint, IDataDecoder dataDecoder, IDataEncoder dataEncoder)
        {
            _adapter = CrossBluetoothLE.Current.Adapter;
            EndPoint = endPoint;
            if (dataDecoder != null)
            {
                AddDecoder(dataDecoder);
            }
            if (dataEncoder != null)
            {
                AddEncoder(dataEncoder);
            }
        }

        public void AddDecoder(IDataDecoder dataDecoder)
        {
            lock (_decoders)
            {
                _decoders.Add(dataDecoder);
            }
        }

        public void AddEncoder(IDataEncoder dataEncoder)
        {
            lock (_encoders)
            {
                _encoders.Add(dataEncoder);
            }
        }

        /// <summary>
        /// Close sets _closing before its first await, so any retry loop stops; Open must be called
        /// afterwards to connect to the new end point.
        /// </summary>
        public void Reset(IEndPoint endPoint)
        {
            if (State != DataProducerState.Disconnected)
            {
                Close();
            }
            EndPoint = endPoint;
        }

        /// <summary>
        /// Clears _closing first, so an earlier Close does not cancel this attempt. On failure it
        /// returns false at once and leaves any retries to a background task whose first try waits
        /// ReconnectInterval.
        /// </summary>
        public async Task<bool> Open()
        {
            _closing = false;
            if (State == DataProducerState.Connected)
            {
                return true;
            }
            if (await ConnectAsync())
            {
                return true;
            }
            if (AutoReconnect)
            {
                StartReconnecting(false);
            }
            return false;
        }

        /// <summary>
        /// Unlike Open, this returns nothing and tries at once on the background task; it is also
        /// the way to start again after ReconnectFailed.
        /// </summary>
        public void Reconnect()
        {
            _closing = false;
            if (State == DataProducerState.Connected || State == DataProducerState.Connecting)
            {
                return;
            }
            StartReconnecting(true);
        }

        /// <summary>
        /// Unhooks connection-lost first, so the release below is not reported as a drop. It
        /// returns early only with no device and state Disconnected; otherwise it waits for any
        /// attempt holding the lock, releases, reports Disconnected and raises Closed.
        /// </summary>
        public async Task<bool> Close()
        {
            _closing = true;
            _adapter.DeviceConnectionLost -= Adapter_DeviceConnectionLost;
            if (_device == null && State == DataProducerState.Disconnected)
            {
                return true;
            }
            SetState(DataProducerState.Disconnecting);
            await _connectLock.WaitAsync();
            try
            {
                await ReleaseAsync();
            }
            finally
            {
                _connectLock.Release();
            }
            SetState(DataProducerState.Disconnected);
            Closed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Every failure, including not being connected, goes to ExceptionCaught instead of being
        /// thrown to the caller. The first encoder to give non-null bytes wins; if all give null,
        /// or the bytes are empty, nothing is written.
        /// </summary>
        public async Task Send(IEncodeData data)
        {
            try
            {
                var characteristic = _writeCharacteristic;
                if (State != DataProducerState.Connected || characteristic == null)
                {
                    throw new InvalidOperationException("设备未连接或不可写");
                }
                byte[] bytes = null;
                lock (_encoders)
                {
                    foreach (var encoder in _encoders)
                    {
                        bytes = encoder.EncodeToByte(data);
                        if (bytes != null)
                        {
                            break;
                        }
                    }
                    // The data encodes itself only when there are no encoders at all, not when
                    // every encoder declined.
                    if (_encoders.Count == 0)
                    {
                        bytes = data.ToBytes();
                    }
                }
                if (bytes == null || bytes.Length == 0)
                {
                    return;
                }
                if (!await characteristic.WriteAsync(bytes))
                {
                    throw new InvalidOperationException("写入设备失败");
                }
            }
            catch (Exception ex)
            {
                ExceptionCaught?.Invoke(this, new IoExceptionEventArgs(ex));
            }
        }

        /// <summary>
        /// One attempt: connects, finds the characteristics, subscribes; raises Opened on success.
        /// </summary>
        async Task<bool> ConnectAsync()
        {
            await _connectLock.WaitAsync();
            try
            {
                // A Close that arrived while this call waited for the lock wins.
                if (_closing)
                {
                    return false;
                }
                // Already connected, for example by a retry that got the lock first.
                if (_device != null)
                {
                    return true;
                }
                SetState(DataProducerState.Connecting);
                // A non-BLE end point or an unparseable DeviceGuid throws here; the catch below
                // reports it and the attempt returns false.
                var endPoint = EndPoint as BLEEndPoint;
                if (endPoint == null || !Guid.TryParse(endPoint.DeviceGuid, out var deviceGuid))
                {
                    throw new ArgumentException("不是蓝牙设备", nameof(EndPoint));
                }
                using (var timeout = new CancellationTokenSource(TimeOut))
                {
                    _device = await _adapter.ConnectToKnownDeviceAsync(deviceGuid, timeout.Token);
                }
                // A notify characteristic that is missing or cannot update is skipped without
                // error; all usable ones are subscribed.
                foreach (var c in endPoint.NotifyCharacteristicEndPoint ?? new List<CharacteristicEndPoint>())
                {
                    var characteristic = await GetCharacteristicAsync(c);
                    if (characteristic != null && characteristic.CanUpdate)
                    {
                        characteristic.ValueUpdated += Characteristic_ValueUpdated;
                        _notifyCharacteristics.Add(characteristic);
                        await characteristic.StartUpdatesAsync();
                    }
                }
                // Only the first writable characteristic is kept. With none, the link still
                // becomes Connected, but Send reports an error.
                foreach (var c in endPoint.WriteCharacteristicEndPoint ?? new List<CharacteristicEndPoint>())
                {
                    var characteristic = await GetCharacteristicAsync(c);
                    if (characteristic != null && characteristic.CanWrite)
                    {
                        _writeCharacteristic = characteristic;
                        break;
                    }
                }
                // Removing before adding leaves exactly one subscription across repeated connects.
                _adapter.DeviceConnectionLost -= Adapter_DeviceConnectionLost;
                _adapter.DeviceConnectionLost += Adapter_DeviceConnectionLost;
                SetState(DataProducerState.Connected);
            }
            catch (Exception ex)
            {
                // Undoes a partial connect, such as a connected device whose subscription threw,
                // so the next try starts from no device.
                await ReleaseAsync();
                SetState(DataProducerState.Disconnected);
                ExceptionCaught?.Invoke(this, new IoExceptionEventArgs(ex));
                return false;
            }
            finally
            {
                _connectLock.Release();
            }
            // Raised after the lock is released, so a handler that calls Close is not left waiting
            // on the semaphore this method held.
            Opened?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Null when the service or the characteristic is not found; exceptions from the lookups
        /// reach the caller's catch.
        /// </summary>
        async Task<ICharacteristic> GetCharacteristicAsync(CharacteristicEndPoint endPoint)
        {
            var service = await _device.GetServiceAsync(endPoint.ServiceGuid);
            return service == null ? null : await service.GetCharacteristicAsync(endPoint.CharacteristicGuid);
        }

        /// <summary>
        /// Every caller shown holds the semaphore. Failures to stop updates are ignored so they
        /// cannot keep the device connected. _device is cleared before disconnecting, so it reads
        /// null even if the disconnect throws.
        /// </summary>
        async Task ReleaseAsync()
        {
            foreach (var characteristic in _notifyCharacteristics)
            {
                characteristic.ValueUpdated -= Characteristic_ValueUpdated;
                try
                {
                    await characteristic.StopUpdatesAsync();
                }
                catch (Exception)
                {
                }
            }
            _notifyCharacteristics.Clear();
            _writeCharacteristic = null;
            var device = _device;
            _device = null;
            if (device != null)
            {
                try
                {
                    await _adapter.DisconnectDeviceAsync(device);
                }
                catch (Exception ex)
                {
                    ExceptionCaught?.Invoke(this, new IoExceptionEventArgs(ex));
                }
            }
        }

        /// <summary>
        /// Retries in the background; the first try waits ReconnectInterval unless immediate.
        /// </summary>
        void StartReconnecting(bool immediate)
        {
            // Returns if a loop already exists; the finally below clears the flag however the task
            // ends.
            if (Interlocked.Exchange(ref _reconnecting, 1) == 1)
            {
                return;
            }
            Task.Run(async () =>
            {
                try
                {
                    var tries = 0;
                    // This immediate try from Reconnect is not counted against MaxReconnectTime.
                    if (immediate && await ConnectAsync())
                    {
                        return;
                    }
                    // With MaxReconnectTime 3 and the 3 s interval, tries start at about 3, 6 and
                    // 9 s plus each attempt's own time, and then ReconnectFailed is set. With 0,
                    // ReconnectFailed comes at once. Turning AutoReconnect off also ends the loop
                    // with ReconnectFailed.
                    while (!_closing && AutoReconnect && tries < MaxReconnectTime)
                    {
                        tries++;
                        await Task.Delay(ReconnectInterval);
                        // A Close during the delay ends the loop with no further attempt and no
                        // ReconnectFailed.
                        if (_closing)
                        {
                            return;
                        }
                        if (await ConnectAsync())
                        {
                            return;
                        }
                    }
                    if (!_closing)
                    {
                        SetState(DataProducerState.ReconnectFailed);
                    }
                }
                finally
                {
                    Interlocked.Exchange(ref _reconnecting, 0);
                }
            });
        }

        private async void Adapter_DeviceConnectionLost(object sender, DeviceErrorEventArgs e)
        {
            var device = _device;
            // Acts only for the device held now and never during Close.
            if (device == null || e.Device == null || e.Device.Id != device.Id || _closing)
            {
                return;
            }
            await _connectLock.WaitAsync();
            try
            {
                // Another path released or replaced the device while this waited for the lock, so
                // nothing is left to do.
                if (_device != device)
                {
                    return;
                }
                await ReleaseAsync();
                SetState(DataProducerState.Disconnected);
            }
            finally
            {
                _connectLock.Release();
            }
            // The drop is reported with the radio's message and then Closed, both after the lock
            // is freed; retries start with a delay, not at once.
            ExceptionCaught?.Invoke(this, new IoExceptionEventArgs(new Exception(e.ErrorMessage)));
            Closed?.Invoke(this, EventArgs.Empty);
            if (AutoReconnect)
            {
                StartReconnecting(false);
            }
        }

        private void Characteristic_ValueUpdated(object sender, CharacteristicUpdatedEventArgs e)
        {
            // Empty notifications are ignored before any decoder sees them.
            var bytes = e.Characteristic.Value;
            if (bytes == null || bytes.Length == 0)
            {
                return;
            }
            var decoded = new List<IDecodeData>();
            try
            {
                lock (_decoders)
                {
                    foreach (var decoder in _decoders)
                    {
                        var data = decoder.Decode(bytes);
                        while (data != null)
                        {
                            decoded.Add(data);
                            // A null argument adds no bytes, so this pulls further frames already
                            // buffered in this decoder until it returns null.
                            data = decoder.Decode((byte[])null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A decoder exception ends decoding of this notification, but items decoded before
                // it are still delivered below.
                ExceptionCaught?.Invoke(this, new IoExceptionEventArgs(ex));
            }
            // Raised outside the decoder lock, so handler work does not hold up AddDecoder or
            // other notifications waiting on it.
            foreach (var data in decoded)
            {
                DataReceived?.Invoke(this, new DataReceivedEventArgs(data));
            }
        }

        /// <summary>
        /// Raises StateChanged only on a real change, on the thread of whichever path made it.
        /// </summary>
        void SetState(DataProducerState state)
        {
            if (State == state)
            {
                return;
            }
            State = state;
            StateChanged?.Invoke(this, new DataProducerStateChangedEventArgs(state));
        }
    }
}
