using System;

namespace SelreLix.Core.Codec {
	/// <summary>
	/// Base of the encoders: EncodeToByte is the device's own; EncodeToString gives its bytes as hex.
	/// </summary>
	public abstract class DataEncoderBase : IDataEncoder {

		public abstract byte[] EncodeToByte(IEncodeData data);

		public virtual string EncodeToString(IEncodeData data) {
			var bytes = EncodeToByte(data);
			return bytes == null ? null : BitConverter.ToString(bytes).Replace("-", " ");
		}
	}
}
