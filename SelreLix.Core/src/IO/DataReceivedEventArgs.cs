using System;
using SelreLix.Core.Codec;

namespace SelreLix.Core.IO {
	/// <summary>
	/// Carries one decoded item from a data producer.
	/// </summary>
	public class DataReceivedEventArgs : EventArgs {

		public IDecodeData Data { get; }

		public DataReceivedEventArgs(IDecodeData data) {
			Data = data;
		}
	}
}
