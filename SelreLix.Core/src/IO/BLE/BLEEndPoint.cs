using System;
using System.Collections.Generic;

namespace SelreLix.Core.IO.BLE {
	/// <summary>
	/// A Bluetooth LE device: its guid (as the radio names it), MAC address and advertised name,
	/// and the characteristics to listen on (Notify), to write to (Write) and the services it is
	/// known by (ServiceUUID). Stored in settings as JSON, so every member has a public setter.
	/// </summary>
	public class BLEEndPoint : IEndPoint {

		/// <summary>
		/// Shown in device lists: the name, then the MAC address.
		/// </summary>
		public string Title { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// The radio's id of the device, a Guid in text.
		/// </summary>
		public string DeviceGuid { get; set; }

		public string MacAddress { get; set; }

		public List<CharacteristicEndPoint> NotifyCharacteristicEndPoint { get; set; }

		public List<CharacteristicEndPoint> WriteCharacteristicEndPoint { get; set; }

		public List<CharacteristicEndPoint> ServiceUUIDEndPoint { get; set; }

		/// <summary>
		/// Two endpoints are the same device when their device guids match (case ignored).
		/// </summary>
		public bool IsEquals(IEndPoint endPoint) {
			return endPoint is BLEEndPoint ble
				&& string.Equals(ble.DeviceGuid, DeviceGuid, StringComparison.OrdinalIgnoreCase);
		}
	}
}
