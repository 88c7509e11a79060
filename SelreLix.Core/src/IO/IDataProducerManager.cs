/*
 * Scanning contract: start with an optional filter endpoint or stop, with both returning a Task of
 * Exception. It also exposes the found Sessions and a timeout, and raises events for session
 * updates and scan timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelreLix.Core.IO {
		
	public interface IDataProducerManager {

		ICollection<IEndPoint> Sessions { get; }

		bool IsScanning { get; }

		TimeSpan TimeOut { get; set; }

		Task<Exception> StartScanAsync(IEndPoint filter = null);

		Task<Exception> StopScanAsync();

		event EventHandler<SessionUpdateEventArgs> SessionUpdated;

		event EventHandler ScanTimeoutElapsed;
	}
}
