/*
 * These tests put a recording handler in place as the Java default uncaught-exception handler,
 * then create and Init a CrashHandlerService on top of it and attach a listener that records each
 * report and sets Cancel. Crashes reach the service in two ways: through whatever is now the Java
 * default handler, and through AndroidEnvironment.RaiseUnhandled for managed exceptions.
 * WithHandler owns the set-up and the teardown, so each test body only raises a crash and checks
 * who saw it: the listener, the earlier handler, or both.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using SelreLix.Core.Services;
using SelreLix.Droid.Services;
using Xunit;
using JavaThread = Java.Lang.Thread;

namespace SleepInterventionSystem.Tests.Libraries
{
    /// <summary>
    /// SelreLix.Droid's CrashHandlerService registered as a phone app would (Init with the application), then fed an
    /// uncaught exception the way the Java runtime and Mono's runtime report one. Listeners set Cancel,
    /// else the handler ends the process as it does on a phone.
    /// </summary>
    [Collection("App")]
    public class CrashHandlerServiceTests
    {
        /// <summary>
        /// Keeps every throwable handed to it, so a test can tell whether the service passed a
        /// crash on to the handler that was in place before Init.
        /// </summary>
        sealed class PreviousHandler : Java.Lang.Object, JavaThread.IUncaughtExceptionHandler
        {
            public readonly List<Java.Lang.Throwable> Got = new List<Java.Lang.Throwable>();
            public void UncaughtException(JavaThread t, Java.Lang.Throwable e) { Got.Add(e); }
        }

        static void WithHandler(Action<CrashHandlerService, PreviousHandler, List<Exception>> test)
        {
            var previous = new PreviousHandler();
            // Installed before Init, so this recorder is the handler in place when the service
            // starts. The null-throwable test sees calls passed on to it.
            JavaThread.DefaultUncaughtExceptionHandler = previous;
            var handler = new CrashHandlerService();
            var caught = new List<Exception>();
            ICrashHandlerService service = handler;
            // Cancel is set on every report, because otherwise the test process would be ended.
            // The subscription goes through the ICrashHandlerService interface.
            service.ExceptionCaught += (s, e) => { caught.Add(e.Exception); e.Cancel = true; };
            try
            {
                handler.Init(Android.App.Application.Context);
                test(handler, previous, caught);
            }
            finally
            {
                // In finally, so the shared "App" collection is left with no default handler and
                // the service is disposed even when an assertion in the body failed.
                JavaThread.DefaultUncaughtExceptionHandler = null;
                handler.Dispose();
            }
        }

        [Fact]
        public void UncaughtJavaExceptionIsReported()
        {
            WithHandler((handler, previous, caught) =>
            {
                Assert.Same(handler, JavaThread.DefaultUncaughtExceptionHandler);
                var crash = new Java.Lang.IllegalStateException("boom");

                // Calls the installed default handler directly on the current thread, as the Java
                // runtime would for an uncaught throwable.
                JavaThread.DefaultUncaughtExceptionHandler.UncaughtException(JavaThread.CurrentThread(), crash);

                Assert.Same(crash, Assert.Single(caught));
                // A report whose listener set Cancel is not passed on to the earlier handler.
                Assert.Empty(previous.Got);
            });
        }

        [Fact]
        public void UnhandledManagedExceptionIsReportedAndMarkedHandled()
        {
            WithHandler((handler, previous, caught) =>
            {
                var crash = new InvalidOperationException("managed");

                // RaiseUnhandled returns true here, which shows the service took the managed
                // exception as handled after reporting it.
                Assert.True(AndroidEnvironment.RaiseUnhandled(crash));

                Assert.Same(crash, Assert.Single(caught));
            });
        }

        [Fact]
        public void NothingThrownGoesToThePreviousHandler()
        {
            WithHandler((handler, previous, caught) =>
            {
                // A null throwable is not reported to listeners; the Single assertion below shows
                // it went to the earlier handler exactly once.
                JavaThread.DefaultUncaughtExceptionHandler.UncaughtException(JavaThread.CurrentThread(), null);

                Assert.Empty(caught);
                Assert.Single(previous.Got);
            });
        }
    }
}
