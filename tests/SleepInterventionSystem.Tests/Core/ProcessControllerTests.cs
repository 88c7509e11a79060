/*
 * Checks a controller that advances a position on a timer, raising PositionChanged on each tick
 * and ProcessCompleted once the position reaches the duration. Both tests subscribe before
 * starting and hand results back through TaskCompletionSource, because the events arrive off the
 * test thread. The first test runs a 200 ms process to its end. The second stops a long process
 * after three ticks and checks that nothing moves afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelreLix.MindBody.Core;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class ProcessControllerTests
    {
        [Fact]
        public async Task RunsToItsDurationReportingPositionsThenCompletes()
        {
            // As the night session does: built with an interval, started with start time and duration.
            var controller = new DefaultProcessController(interval: 20);
            var positions = new List<TimeSpan>();
            var percents = new List<double>();
            var completed = new TaskCompletionSource<bool>();
            // The handler runs on the timer's thread, so the lists are filled and later read under
            // the same lock.
            controller.PositionChanged += (s, e) => { lock (positions) { positions.Add(e.Position); percents.Add(e.PositionPercent); } };
            // The result is IsCompleted as it stands while ProcessCompleted is raised, not read
            // later.
            controller.ProcessCompleted += (s, e) => completed.TrySetResult(controller.IsCompleted);
            var start = new DateTime(2024, 5, 1, 23, 0, 0);

            controller.Start(start, TimeSpan.FromMilliseconds(200), TimeSpan.Zero);

            Assert.True(controller.IsStarted);
            // The 5 s delay acts as a time limit: Assert.Same fails if the delay wins, so a
            // controller that never completes fails the test instead of blocking it.
            Assert.Same(completed.Task, await Task.WhenAny(completed.Task, Task.Delay(5000)));
            Assert.True(completed.Task.Result);
            Assert.False(controller.IsStarted);
            Assert.Equal(start, controller.StartTime);
            // The last position equals the duration exactly, with no overshoot past 200 ms.
            Assert.Equal(TimeSpan.FromMilliseconds(200), controller.Position);
            lock (positions)
            {
                // The positions are exactly 20, 40, …, 200 ms: no tick at zero and none after the
                // end.
                Assert.Equal(Enumerable.Range(1, 10).Select(i => TimeSpan.FromMilliseconds(20 * i)), positions);
                // The last percentage is 1.0, compared to three decimal places.
                Assert.Equal(1.0, percents.Last(), 3);
            }
        }

        [Fact]
        public async Task StopEndsItEarlyWithoutCompleting()
        {
            // As the free-sleep session does: reset, set the duration, start.
            var controller = new DefaultProcessController(20, TimeSpan.Zero);
            var ticks = 0;
            var threeTicks = new TaskCompletionSource<bool>();
            var completed = false;
            // Interlocked is needed because ticks are counted on the timer thread; the third tick
            // releases the wait below.
            controller.PositionChanged += (s, e) => { if (System.Threading.Interlocked.Increment(ref ticks) == 3) threeTicks.TrySetResult(true); };
            controller.ProcessCompleted += (s, e) => completed = true;
            controller.Reset();
            // A 10 s duration cannot run out during the test, so any completion here could only
            // come from Stop.
            controller.Duration = TimeSpan.FromSeconds(10);
            controller.Start();

            Assert.Same(threeTicks.Task, await Task.WhenAny(threeTicks.Task, Task.Delay(5000)));
            controller.Stop();
            await Task.Delay(50);   // a tick already past the lock may still be reporting
            // The position and tick count are snapshotted after the grace delay; the 150 ms wait
            // that follows spans several 20 ms intervals, in which a running timer would have
            // moved both.
            var position = controller.Position;
            var count = System.Threading.Volatile.Read(ref ticks);
            await Task.Delay(150);

            Assert.False(controller.IsStarted);
            Assert.False(controller.IsCompleted);
            Assert.False(completed);
            Assert.Equal(position, controller.Position);
            Assert.Equal(count, System.Threading.Volatile.Read(ref ticks));
        }
    }
}
