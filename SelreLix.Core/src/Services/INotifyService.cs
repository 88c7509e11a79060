/*
 * Notification contract with Long and Short calls, each taking a message string.
 */
namespace SelreLix.Core.Services {
		
	public interface INotifyService {
		void Long(string message);

		void Short(string message);
	}
}
