using System;

namespace SelreLix.Core.Buffer {
	/// <summary>
	/// Thrown by DataBuffer when a read needs more bytes than remain.
	/// </summary>
	public class BufferUnderflowException : Exception {

		public BufferUnderflowException() : base("Buffer underflow") {
		}
	}
}
