/*
 * Routes uncaught exceptions from the Java default thread handler and from the Xamarin.Android
 * managed handler into one ExceptionCaught event, then ends the process unless a subscriber
 * cancels. Init must run before anything can be caught. It stores the previous Java default
 * handler, installs this instance in its place, and subscribes to
 * AndroidEnvironment.UnhandledExceptionRaiser. Dispose removes that subscription.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;

using Java.Lang;

using SelreLix.Core.Services;

using System;

namespace SelreLix.Droid.Services
{
    public class CrashHandlerService : Java.Lang.Object, Thread.IUncaughtExceptionHandler, ICrashHandlerService
    {
        #region 싱글턴
        private static CrashHandlerService _instance;
        public static CrashHandlerService Instance
        {
            get
            {
                // The instance is created lazily on first access, and the public constructor still
                // allows separate instances.
                if (_instance == null)
                {
                    _instance = new CrashHandlerService();
                }

                return _instance;
            }
        }
        #endregion

        #region 필드
        private Thread.IUncaughtExceptionHandler _defaultHandler;
        private Context _context;
        #endregion

        #region ICrashHandlerService 멤버
        public event EventHandler<ExceptionCaughtEventArgs> ExceptionCaught;
        protected void RaiseExceptionCaught(System.Exception ex)
        {
            ExceptionCaughtEventArgs args = new ExceptionCaughtEventArgs(ex, false);
            ExceptionCaught?.Invoke(this, args);
            // A subscriber sets Cancel to keep the process alive. Otherwise the process is killed
            // and exits with status 1.
            if (args.Cancel == false)
            {
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                JavaSystem.Exit(1);
            }
        }
        #endregion

        #region CrashHandler Logic
        // Constructor for Singleton
        public CrashHandlerService() : base()
        {
        }

        public void Init(Context context)
        {
            _context = context;
            _defaultHandler = Thread.DefaultUncaughtExceptionHandler;
            Thread.DefaultUncaughtExceptionHandler = this;
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
        }

        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            RaiseExceptionCaught(e.Exception);
            // Marking the throwable handled stops the runtime from propagating it further when a
            // subscriber cancelled.
            e.Handled = true;
        }

        #region Thread.IUncaughtExceptionHandler 멤버
        public void UncaughtException(Thread t, Throwable e)
        {
            // Handle the exception ourselves
            if (!HandleException(e))
            {
                // Default to the original exception handler
                _defaultHandler?.UncaughtException(t, e);
            }
        }
        #endregion

        /// <summary>
        /// Handle the uncaught exception
        /// </summary>
        /// <param name="e">Throwable to handle</param>
        /// <returns>true if the exception is successfully handled</returns>
        private bool HandleException(Throwable e)
        {
            // Only a null throwable is passed to the saved default handler. Every other throwable
            // goes through RaiseExceptionCaught.
            if (e == null)
            {
                return false;
            }

            RaiseExceptionCaught(e);

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            AndroidEnvironment.UnhandledExceptionRaiser -= AndroidEnvironment_UnhandledExceptionRaiser;

            base.Dispose(disposing);
        }
        #endregion
    }
}
