using System;

namespace SelreLix.Core.IO {
	/// <summary>
	/// The state a data producer has moved to.
	/// </summary>
	public class DataProducerStateChangedEventArgs : EventArgs {

		public DataProducerState State { get; }

		public DataProducerStateChangedEventArgs(DataProducerState state) {
			State = state;
		}
	}
}
