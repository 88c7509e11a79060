/*
 * Bluetooth contract: enabled and open state, synchronous open and close, and an async permission
 * request.
 */
using System.Threading.Tasks;

namespace SelreLix.Core.Services
{
    public interface IBluetoothService
    {
        bool IsEnabled { get; }

		bool IsOpen { get; }

        bool Open();

        bool Close();

        Task<bool> RequestPermissions();
    }
}
