using System;

namespace SelreLix.Core.IO {
	/// <summary>
	/// An exception a data producer caught while reading or writing.
	/// </summary>
	public class IoExceptionEventArgs : EventArgs {

		public Exception Exception { get; }

		public IoExceptionEventArgs(Exception exception) {
			Exception = exception;
		}
	}
}
