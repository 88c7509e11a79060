/*
 * Encoder contract that turns IEncodeData into either a byte array or a string.
 */
namespace SelreLix.Core.Codec {
	public interface IDataEncoder {

		byte[] EncodeToByte(IEncodeData data);

		string EncodeToString(IEncodeData data);

	}
}
