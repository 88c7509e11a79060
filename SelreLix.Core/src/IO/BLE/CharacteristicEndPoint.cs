using System;

namespace SelreLix.Core.IO.BLE {
	/// <summary>
	/// One GATT characteristic: the service that holds it and its own uuid. A service-only entry
	/// leaves CharacteristicGuid empty.
	/// </summary>
	public class CharacteristicEndPoint {

		public Guid ServiceGuid { get; set; }

		public Guid CharacteristicGuid { get; set; }
	}
}
