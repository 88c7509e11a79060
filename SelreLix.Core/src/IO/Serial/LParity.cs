/*
 * Serial parity values; NotSet is -1, outside the 0 to 4 range.
 */
namespace SelreLix.Core.IO.Serial {
	public enum LParity {
		None = 0,
		Odd = 1,
		Even = 2,
		Mark = 3,
		Space = 4,
		NotSet = -1,
	}
}
