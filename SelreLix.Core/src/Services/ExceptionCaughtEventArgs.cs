using System;

namespace SelreLix.Core.Services
{
    /// <summary>
    /// An unhandled exception; a listener sets Cancel to keep the process alive.
    /// </summary>
    public class ExceptionCaughtEventArgs : EventArgs
    {
        public ExceptionCaughtEventArgs(Exception ex, bool cancel)
        {
            Exception = ex;
            Cancel = cancel;
        }

        public Exception Exception { get; }

        public bool Cancel { get; set; }
    }
}
