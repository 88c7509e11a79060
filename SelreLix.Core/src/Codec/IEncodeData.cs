/*
 * Contract for outgoing data that can render itself as a byte array.
 */
namespace SelreLix.Core.Codec {
	public interface IEncodeData {

		byte[] ToBytes();
	}
}
