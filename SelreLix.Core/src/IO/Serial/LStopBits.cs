/*
 * Serial stop-bit values; OnePointFive is 3 and NotSet is -1.
 */
namespace SelreLix.Core.IO.Serial {
	public enum LStopBits {
		None = 0,
		One = 1,
		Two = 2,
		OnePointFive = 3,
		NotSet = -1,
	}
}
