namespace SelreLix.Core.Codec {
	/// <summary>
	/// Data produced by a decoder; the counterpart of IEncodeData.
	/// </summary>
	public interface IDecodeData {
	}
}
