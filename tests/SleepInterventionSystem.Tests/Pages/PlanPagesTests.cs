/*
 * Xunit tests for sleep plans, driven from the home tab through the plan list and the plan details
 * view model. Joining, playing and completing go through the fake backend. Reopening a plan
 * fetches fresh state, which shows that the progress is kept on the server and not in the view
 * model.
 */
using System;
using System.Linq;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xunit;

namespace SleepInterventionSystem.Tests.Pages
{
    /// <summary>Sleep plans: the list, a plan's days and tasks, joining it and playing a task to its end.</summary>
    [Collection("App")]
    public sealed class PlanPagesTests : IClassFixture<BackendServer>
    {
        /// <summary>
        /// The backend is shared by the tests of this class.
        /// </summary>
        private readonly BackendServer _server;

        public PlanPagesTests(BackendServer server) { _server = server; }

        /// <summary>
        /// Lock, join, play and complete run in one sequence, because each step depends on the
        /// state the previous one left.
        /// </summary>
        [Fact]
        public void JoinAPlanAndPlayItsFirstTaskToTheEnd()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var home = host.ViewModel<HomePageViewModel>();
                host.Run(home.PlanPageCommand, null, () => host.CurrentPage is PlanPage);
                var plans = host.ViewModel<PlanPageViewModel>();
                // The plan list loads after navigation, so the test waits for the three backend
                // plans.
                Assert.True(host.RunUntil(() => plans.PlanPageItems.Count == 3, AppDriver.Timeout));
                host.Run(plans.PlanDetailsPageCommand, plans.PlanPageItems[0], () => host.CurrentPage is PlanDetailsPage);

                var details = host.ViewModel<PlanDetailsPageViewModel>();
                // The days arrive asynchronously and three are expected for plan 1.
                Assert.True(host.RunUntil(() => details.Model.Days.Count == 3, AppDriver.Timeout));
                Assert.Equal("七天睡眠改善", details.Title);
                Assert.False(details.Model.IsAdded);
                // Before joining, every day is `Lock`.
                Assert.All(details.Model.Days, d => Assert.Equal(DayState.Lock, d.State));
                // A task of a plan not joined does not play.
                var locked = details.Model.Days[0].Tasks[0];
                // No wait condition is given, because nothing should happen. `Visible` staying
                // false shows that the player never opened.
                host.Run(details.PlayCommand, locked);
                Assert.False(locked.Visible);

                // The join request is asynchronous, so the test waits for `IsAdded` to flip.
                host.Run(details.JoinPlanCommand, null, () => details.Model.IsAdded);
                // After joining, the first day becomes `Current` and the other days are
                // `NotCompleted`.
                Assert.Equal(new[] { DayState.Current, DayState.NotCompleted, DayState.NotCompleted }, details.Model.Days.Select(d => d.State));
                var task = details.Model.Days[0].Tasks[0];
                Assert.Equal("第1天助眠练习", task.Title);
                Assert.Equal(10, task.Times);

                // Playing shows the task's player, which is its `Visible` flag.
                host.Run(details.PlayCommand, task, () => task.Visible);
                // A longer, separate limit is used because the task plays through to its end.
                Assert.True(host.RunUntil(() => task.State == DayState.Completed, TimeSpan.FromSeconds(30)), "the task did not complete");
                Assert.False(task.Visible);
                // `Times` is unchanged after completion, at 10 both before and after.
                Assert.Equal(10, task.Times);

                // The server keeps the progress: the list shows the plan joined, the details the first day done.
                host.Run(details.BackCommand, null, () => host.CurrentPage is PlanPage);
                // A fresh `list` with only the id and name forces the details page to load
                // everything from the server again.
                host.Run(plans.PlanDetailsPageCommand, new list { planId = "1", planName = "七天睡眠改善" }, () => host.CurrentPage is PlanDetailsPage);
                var again = host.ViewModel<PlanDetailsPageViewModel>();
                Assert.True(host.RunUntil(() => again.Model.Days.Count == 3, AppDriver.Timeout));
                // Day 1 is now `Completed` and day 2 is `Current`, so the day pointer advanced.
                Assert.Equal(new[] { DayState.Completed, DayState.Current, DayState.NotCompleted }, again.Model.Days.Select(d => d.State));
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void UnknownPlanShowsTheServerMessage()
        {
            var host = AppDriver.StartSignedIn(_server);
            try
            {
                var home = host.ViewModel<HomePageViewModel>();
                // The home command opens details for any plan passed, including id "99", which the
                // backend does not know.
                host.Run(home.HomePageCommand, new list { planId = "99", planName = "无" }, () => host.CurrentPage is PlanDetailsPage);
                var details = host.ViewModel<PlanDetailsPageViewModel>();
                // The status is passed as the failure message, so a wrong text shows up in the
                // test output.
                Assert.True(host.RunUntil(() => details.Status == "课程不存在", AppDriver.Timeout), details.Status);
                Assert.Empty(details.Model.Days);
                // Joining it is refused and leaves the page as it was.
                host.Run(details.JoinPlanCommand);
                host.Pump(TimeSpan.FromMilliseconds(500));
                Assert.False(details.Model.IsAdded);
                Assert.Equal("课程不存在", details.Status);
            }
            finally { host.Stop(); }
        }
    }
}
