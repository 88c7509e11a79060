/*
 * Service that raises ExceptionCaught events carrying ExceptionCaughtEventArgs.
 */
using System;

namespace SelreLix.Core.Services
{
	public interface ICrashHandlerService
    {
        event EventHandler<ExceptionCaughtEventArgs> ExceptionCaught;
    }
}
