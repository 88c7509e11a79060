using System;

namespace SelreLix.Core.Buffer
{
	/// <summary>
	/// Selects which byte of a multi-byte value is stored first.
	/// </summary>
	public enum ByteOrder
	{

		/// <summary>
		/// The high bye first byte order.
		/// </summary>
		BigEndian,

		/// <summary>
		/// The low bye first byte order.
		/// </summary>
		LittleEndian,

	}
}
