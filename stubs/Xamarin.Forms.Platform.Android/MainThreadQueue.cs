// Stand-in for the Android main thread's message queue behind Xamarin.Forms.Platform.Android (not the
// package itself): actions posted to the main thread wait here in order until a host (or a test) pumps them.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public static class MainThreadQueue
    {
        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static int mainThreadId = -1;
        static int generation;
        static QueueContext context = new QueueContext(0);

        sealed class QueueContext : SynchronizationContext
        {
            // The queue's life it belongs to: after Clear (the process ended) what is posted to it is dropped.
            readonly int life;
            public QueueContext(int life) { this.life = life; }
            public override void Post(SendOrPostCallback d, object state) { if (life == generation) MainThreadQueue.Post(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state)
            {
                if (life != generation) return;
                if (!IsInvokeRequired) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Exception error = null;
                    MainThreadQueue.Post(() => { try { d(state) ; } catch (Exception e) { error = e; } finally { done.Set(); } });
                    done.Wait();
                    if (error != null) throw error;
                }
            }
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>The main thread's synchronization context: continuations posted to it join the queue.</summary>
        public static SynchronizationContext SynchronizationContext => context;

        /// <summary>Counts the Clear calls: timers and continuations of an earlier life of the queue stop.</summary>
        public static int Generation => generation;

        /// <summary>Empties the queue as the end of the process does: what waits is dropped, and the timers, the ticker's
        /// signals and the continuations posted to the old synchronization context stop coming.</summary>
        public static void Clear()
        {
            lock (gate)
            {
                queue.Clear();
                generation++;
                context = new QueueContext(generation);
            }
        }

        /// <summary>The thread standing for Android's main thread: the last one that called Forms.Init or pumped the queue.</summary>
        public static int MainThreadId => mainThreadId;

        public static bool IsInvokeRequired => mainThreadId != -1 && Thread.CurrentThread.ManagedThreadId != mainThreadId;

        /// <summary>Actions waiting to run.</summary>
        public static int Count { get { lock (gate) return queue.Count; } }

        /// <summary>Raised when an action run from the queue throws (else the exception goes to the pumping caller).</summary>
        public static event EventHandler<Exception> UnhandledException;

        internal static void TakeCurrentThread() { mainThreadId = Thread.CurrentThread.ManagedThreadId; }

        public static void Post(Action action)
        {
            if (action == null) return;
            lock (gate)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        static bool TryRunOne()
        {
            Action next;
            lock (gate)
            {
                if (queue.Count == 0) return false;
                next = queue.Dequeue();
            }
            try
            {
                next();
            }
            catch (Exception e) when (UnhandledException != null)
            {
                UnhandledException(null, e);
            }
            return true;
        }

        static T Pumping<T>(Func<T> body)
        {
            TakeCurrentThread();
            var old = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            try { return body(); }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(old); }
        }

        /// <summary>Runs, on the calling thread, every action waiting, and those they post, until the queue is empty. Returns how many ran.</summary>
        public static int RunPending()
        {
            return Pumping(() =>
            {
                int n = 0;
                while (TryRunOne()) n++;
                return n;
            });
        }

        /// <summary>Pumps the queue on the calling thread until the condition holds (checked between actions) or the time is up. True when it held.</summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            return Pumping(() =>
            {
                var end = DateTime.UtcNow + timeout;
                while (true)
                {
                    while (TryRunOne())
                        if (condition()) return true;
                    if (condition()) return true;
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    lock (gate)
                    {
                        if (queue.Count == 0)
                            Monitor.Wait(gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
                    }
                }
            });
        }

        /// <summary>Pumps the queue for the given time.</summary>
        public static void RunFor(TimeSpan time) { RunUntil(() => false, time); }
    }
}
