using System;

namespace SelreLix.Core.IO {
	/// <summary>
	/// An endpoint found or updated while scanning.
	/// </summary>
	public class SessionUpdateEventArgs : EventArgs {

		public IEndPoint Session { get; }

		public SessionUpdateEventArgs(IEndPoint session) {
			Session = session;
		}
	}
}
