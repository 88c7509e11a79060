/*
 * Keeps one process-wide busy flag so that only one wrapped async operation runs at a time.
 * RunTaskAsync awaits a given task, and the GetActionWithFunc overloads turn async functions into
 * fire-and-forget Actions for commands. All three skip the work when the flag is set or the token
 * is cancelled, set the flag while awaiting and clear it in finally. Errors are reduced to their
 * innermost exception and rethrown only when handleException is false.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace SolsaTor.Core.Common
{
    public static class BusyTaskLocker
    {
        public static bool AllowRunTask()
        {
            return !IsBusy;
        }
        /// <summary>
        /// Static, so one running operation blocks every other caller of this class, not just the
        /// same command.
        /// </summary>
        private static bool IsBusy { get; set; } = false;

        public static async Task RunTaskAsync(Task task, bool handleException = true, CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            if (token != null && token.IsCancellationRequested) return;

            // A call made while busy returns at once instead of queuing, so the request is dropped
            // rather than delayed.
            if (IsBusy) return;

            IsBusy = true;

            Exception exception = null;

            try
            {
                await task;

                IsBusy = false;
            }
            catch (TaskCanceledException)
            {

            }
            catch (AggregateException e)
            {
                // Cancellation is swallowed regardless of handleException. An AggregateException
                // is followed down its InnerException chain, e.g. Aggregate wrapping
                // InvalidOperation wrapping IO keeps the IO exception.
                Exception temp = e.InnerException;

                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }

                exception = temp;
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                // Runs on success, cancellation and error alike, so the flag cannot stay set after
                // a failure.
                IsBusy = false;

                // With the default handleException of true, every error other than cancellation is
                // discarded silently.
                if (exception != null && !handleException)
                {
                    throw exception;
                }
            }
        }
        public static Action GetActionWithFunc(Func<Task> func, bool handleException = true, CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            // The async lambda becomes an async void Action, so an exception rethrown below is not
            // returned to the command's caller but raised on the captured synchronization context.
            var action = new Action(async () =>
            {
                if (token != null && token.IsCancellationRequested) return;

                if (IsBusy) return;

                IsBusy = true;

                Exception exception = null;

                try
                {
                    await func();

                    IsBusy = false;
                }
                catch (TaskCanceledException)
                {

                }
                catch (AggregateException e)
                {
                    Exception temp = e.InnerException;

                    while (temp.InnerException != null)
                    {
                        temp = temp.InnerException;
                    }

                    exception = temp;
                }
                catch (Exception e)
                {
                    exception = e;
                }
                finally
                {
                    IsBusy = false;

                    if (exception != null && !handleException)
                    {
                        throw exception;
                    }
                }
            });

            return action;
        }

        /// <summary>
        /// Same gating and error handling as the parameterless version, with the command parameter
        /// passed through to func.
        /// </summary>
        public static Action<T> GetActionWithFunc<T>(Func<T, Task> func, bool handleException = true, CancellationTokenSource token = null, [CallerMemberName] string caller = "")
        {
            var action = new Action<T>(async (T t) =>
            {
                if (token != null && token.IsCancellationRequested) return;

                if (IsBusy) return;

                IsBusy = true;

                Exception exception = null;

                try
                {
                    await func(t);

                    IsBusy = false;
                }
                catch (TaskCanceledException)
                {

                }
                catch (AggregateException e)
                {
                    Exception temp = e.InnerException;

                    while (temp.InnerException != null)
                    {
                        temp = temp.InnerException;
                    }

                    exception = temp;
                }
                catch (Exception e)
                {
                    exception = e;
                }
                finally
                {
                    IsBusy = false;

                    if (exception != null && !handleException)
                    {
                        throw exception;
                    }
                }
            });

            return action;
        }
    }
}
