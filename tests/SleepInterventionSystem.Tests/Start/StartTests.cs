/*
 * Starts the app through AppDriver against a BackendServer shared by every test in the class, and
 * checks the first page shown for a new user, a stored user and a user missing basic info. It also
 * checks the navigation wiring: each page registered by App.RegisterTypes must open inside
 * MainNavigationPage and bind to the view model ViewModelLocationProvider names, and each XAML
 * root type must construct. Every test stops its host in a finally block, so a failed assertion
 * still shuts the app down. The "App" collection keeps these tests from running in parallel with
 * others in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AndroidHost;
using Prism;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Start
{
    /// <summary>The start as Android runs it: application, launcher, MainActivity, App.OnInitialized, first page.</summary>
    [Collection("App")]
    public sealed class StartTests : IClassFixture<BackendServer>
    {
        private readonly BackendServer _server;

        public StartTests(BackendServer server) { _server = server; }

        [Fact]
        public void NewUserSeesLoginPage()
        {
            var host = AppDriver.Start(_server);
            try
            {
                host.WaitFor<LoginPage>();
                Assert.Equal("MainNavigationPage > LoginPage", host.Screen);
                Assert.IsType<SleepInterventionSystem.Droid.MainActivity>(host.TopActivity);
                // Only MainActivity may be running; a second activity would mean the start opened
                // something extra.
                Assert.Single(host.Activities);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void StoredUserSeesDeviceListOnFirstLaunchOfVersion()
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser());
            try
            {
                host.WaitFor<DeviceListPage>();
                Assert.Equal("MainNavigationPage > DeviceListPage", host.Screen);
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void StoredUserSeesTabsHomeHistoryUser()
        {
            // Passing false skips the first-launch-of-version path, so the stored user goes
            // straight to the tabbed page instead of the device list.
            var host = AppDriver.Start(_server, AppDriver.CompleteUser(), firstLaunchOfVersion: false);
            try
            {
                host.WaitFor<HomePage>();
                var tabs = host.Shown<MainPrismTabbedPage>();
                // Tab order is part of the check, since Assert.Equal compares the sequences
                // element by element.
                Assert.Equal(new[] { typeof(HomePage), typeof(HistoryPage), typeof(UserPage) }, tabs.Children.Select(c => c.GetType()));
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void UserWithoutBasicInfoSeesLoginPage()
        {
            var user = AppDriver.CompleteUser();
            // A null address makes the stored user incomplete, so the start discards the user and
            // falls back to login.
            user.Address = null;
            var host = AppDriver.Start(_server, user);
            try
            {
                host.WaitFor<LoginPage>();
                Assert.Null(Settings.Instance.User);
            }
            finally { host.Stop(); }
        }

        /// <summary>Records the pages App.RegisterTypes registers for navigation.</summary>
        private sealed class Recorder : IContainerRegistry
        {
            public readonly List<KeyValuePair<string, Type>> Pages = new List<KeyValuePair<string, Type>>();
            public IContainerRegistry RegisterInstance(Type type, object instance) => this;
            public IContainerRegistry RegisterSingleton(Type from, Type to) => this;
            public IContainerRegistry Register(Type from, Type to) => this;
            /// <summary>
            /// Only this named overload adds an entry, so Pages holds the name-to-page pairs the
            /// app registers for navigation, and every other registration is ignored.
            /// </summary>
            public IContainerRegistry Register(Type from, Type to, string name) { Pages.Add(new KeyValuePair<string, Type>(name, to)); return this; }
            public bool IsRegistered(Type type) => false;
        }

        [Fact]
        public void EveryRegisteredPageOpensWithItsViewModel()
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser());
            try
            {
                var app = PrismApplicationBase.Current;
                var recorder = new Recorder();
                // RegisterTypes is non-public, so it is called through reflection with the
                // recorder in place of the real registry.
                app.GetType().GetMethod("RegisterTypes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app, new object[] { recorder });
                // The count guards the list itself: adding or removing a registered page without
                // updating this number fails here.
                Assert.Equal(35, recorder.Pages.Count);
                var navigation = app.Container.Resolve<INavigationService>();
                var failures = new List<string>();
                foreach (var page in recorder.Pages)
                {
                    // MainNavigationPage is navigated to by itself; every other page is pushed
                    // inside it, matching the "MainNavigationPage > X" screen form.
                    var uri = page.Key == nameof(MainNavigationPage) ? "/MainNavigationPage" : "/MainNavigationPage/" + page.Key;
                    // Signed in before each page, as the app shows them; the two pages that need parameters get the app's.
                    Settings.Instance.User ??= AppDriver.CompleteUser();
                    var parameters = new NavigationParameters();
                    if (page.Value == typeof(BindDevicePage))
                        parameters.Add(nameof(DeviceSettings), Settings.Instance.DeviceSettings.First(d => d.DeviceType == DeviceType.Mattress));
                    if (page.Value == typeof(NotificationPopupPage))
                    {
                        parameters.Add("Info", new NotificationPopupInfo { image = "banner.png" });
                        parameters.Add("NotificationPageType", NotificationPageType.Popup);
                    }
                    INavigationResult result = null;
                    var task = navigation.NavigateAsync(uri, parameters);
                    // If the timeout passes first, the task is still running, result stays null
                    // and the page is reported with an empty exception.
                    host.RunUntil(() => task.IsCompleted, AppDriver.Timeout);
                    result = task.IsCompleted ? task.Result : null;
                    // LastOrDefault takes the most recently shown page of that type, so an older
                    // instance left from an earlier navigation is not checked.
                    var shown = host.ShownPages.LastOrDefault(p => p.GetType() == page.Value);
                    var viewModel = ViewModelLocationProvider.GetViewModelType(page.Value);
                    // The checks run in order, and each page records only its first failure: the
                    // navigation result, then presence on screen, then the binding context type.
                    if (result == null || !result.Success)
                        failures.Add($"{page.Key}: {result?.Exception}");
                    else if (shown == null)
                        failures.Add($"{page.Key}: not on screen ({host.Screen})");
                    else if (shown.BindingContext?.GetType() != viewModel)
                        failures.Add($"{page.Key}: bound to {shown.BindingContext?.GetType().Name ?? "nothing"}, not {viewModel?.Name}");
                }
                Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            }
            finally { host.Stop(); }
        }

        [Fact]
        public void EveryXamlRootLoads()
        {
            var host = AppDriver.Start(_server, AppDriver.CompleteUser());
            try
            {
                var assembly = typeof(App).Assembly;
                // Several resource attributes can name the same type, and some carry no type, so
                // nulls are dropped and duplicates removed before each root is built once.
                var roots = assembly.GetCustomAttributes<Xamarin.Forms.Xaml.XamlResourceIdAttribute>().Select(a => a.Type).Where(t => t != null).Distinct().ToList();
                Assert.NotEmpty(roots);
                var failures = new List<string>();
                foreach (var type in roots)
                {
                    Settings.Instance.User ??= AppDriver.CompleteUser();
                    try { Activator.CreateInstance(type); }
                    catch (Exception e) { failures.Add($"{type.Name}: {(e as TargetInvocationException)?.InnerException ?? e}"); }
                }
                Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
            }
            finally { host.Stop(); }
        }
    }
}
