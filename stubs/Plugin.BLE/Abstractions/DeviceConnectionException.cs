// Stand-in for the Plugin.BLE package (not the package itself): the error a failed connect throws.
using System;

namespace Plugin.BLE.Abstractions.Exceptions
{
    public class DeviceConnectionException : Exception
    {
        public Guid DeviceId { get; }

        public DeviceConnectionException(Guid deviceId, string message) : base(message)
        {
            DeviceId = deviceId;
        }
    }
}
