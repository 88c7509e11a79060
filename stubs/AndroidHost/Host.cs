// Stands in for the part of Android that starts and runs the app (not Android itself): it creates the app's
// [Application] class and calls OnCreate, starts the launcher activity and every activity started after it
// (OnCreate, OnStart, OnResume with its intent; pause, stop and destroy as they are left or finish), pumps the
// main-thread queue, lays out the page shown at the screen's size, and writes one line to standard output each time the
// page on screen changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;

namespace AndroidHost
{
    public sealed class Host
    {
        readonly List<Activity> activities = new List<Activity>();
        readonly HashSet<Activity> started = new HashSet<Activity>();
        readonly TextWriter output;
        readonly Assembly app;
        string screen = "";

        /// <param name="output">Where the screen lines go (standard output by default).</param>
        public Host(TextWriter output = null)
        {
            this.output = output ?? Console.Out;
            app = typeof(SleepInterventionSystem.Droid.MyMainApplication).Assembly;
        }

        public Application Application { get; private set; }
        public IReadOnlyList<Activity> Activities => activities;
        public Activity TopActivity => activities.LastOrDefault();

        /// <summary>The pages shown while an activity is up, from the top modal page (else the main page) down through navigation pages
        /// and selected tabs, then the popups.</summary>
        public IReadOnlyList<Page> ShownPages
        {
            get
            {
                var list = new List<Page>();
                if (TopActivity == null)
                    return list;
                var page = Xamarin.Forms.Application.Current?.MainPage;
                if (page != null)
                    page = page.Navigation.ModalStack.LastOrDefault() ?? page;
                while (page != null)
                {
                    list.Add(page);
                    page = page is NavigationPage n ? n.CurrentPage : page is TabbedPage t ? t.CurrentPage : null;
                }
                list.AddRange(PopupNavigation.Instance.PopupStack);
                return list;
            }
        }

        /// <summary>The page the user sees: the top popup, else the top page of the navigation/tab chain.</summary>
        public Page CurrentPage => ShownPages.LastOrDefault();

        /// <summary>The screen as the line written: "MainNavigationPage > MainPrismTabbedPage > HomePage + SomePopupPage".</summary>
        public string Screen
        {
            get
            {
                var pages = ShownPages;
                return string.Concat(pages.Select((p, i) => (i == 0 ? "" : p is Rg.Plugins.Popup.Pages.PopupPage ? " + " : " > ") + p.GetType().Name));
            }
        }

        /// <summary>Creates the application, starts the launcher activity and pumps until a page is on screen.</summary>
        /// <param name="dataRoot">The device storage folder; by default ANDROID_STANDIN_ROOT (else a temp folder).</param>
        /// <param name="launch">The intent that starts the app in place of the launcher's (a tapped notification's, say).</param>
        public bool Start(string dataRoot = null, TimeSpan? timeout = null, Intent launch = null)
        {
            StandInSystem.DataRoot = dataRoot;
            // A new process: nothing waits on its main thread yet; push results go to the receiver the manifest names
            // unless a test set another.
            MainThreadQueue.Clear();
            CN.Jpush.Android.Api.JPushInterface.ReceiverType ??= typeof(SleepInterventionSystem.Droid.MyMessageReceiver);
            StandInSystem.ActivityStarted += OnActivityStarted;
            MainThreadQueue.Post(() =>
            {
                var type = app.GetTypes().First(t => t.IsDefined(typeof(ApplicationAttribute), false));
                Application = (Application)Activator.CreateInstance(type, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                Application.OnCreate();
                var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Launch(launch ?? new Intent(Intent.ActionMain).SetClass(Application, launcher).AddCategory(Intent.CategoryLauncher));
            });
            return RunUntil(() => CurrentPage != null, timeout ?? TimeSpan.FromSeconds(30));
        }

        void OnActivityStarted(Context from, Intent intent)
        {
            MainThreadQueue.Post(() => Launch(intent));
        }

        void Launch(Intent intent)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
                return;
            var top = TopActivity;
            var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
            var existing = activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            if (existing != null && (mode == LaunchMode.SingleTask || mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTop && existing == top))
            {
                while (TopActivity != existing)
                    Destroy(TopActivity);
                existing.PerformNewIntent(intent);
                if (existing != top)
                {
                    existing.PerformRestart();
                    existing.PerformStart();
                }
                existing.PerformResume();
                return;
            }
            if (top != null && started.Contains(top))
                top.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Application = Application;
            activity.Intent = intent;
            activities.Add(activity);
            activity.PerformCreate(null);
            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                started.Add(activity);
                activity.PerformResume();
            }
            if (top != null && started.Contains(top) && !top.IsFinishing)
                top.PerformStop();
            Reap();
        }

        void Destroy(Activity activity)
        {
            if (started.Remove(activity))
            {
                activity.PerformPause();
                activity.PerformStop();
            }
            activities.Remove(activity);
            if (!activity.IsDestroyed)
                activity.PerformDestroy();
        }

        /// <summary>Destroys the activities that finished; the one then on top comes back.</summary>
        void Reap()
        {
            var top = TopActivity;
            foreach (var a in activities.Where(a => a.IsFinishing).ToList())
                Destroy(a);
            var now = TopActivity;
            if (now != null && now != top)
            {
                if (!started.Contains(now))
                {
                    now.PerformRestart();
                    now.PerformStart();
                    started.Add(now);
                }
                now.PerformResume();
            }
        }

        /// <summary>Called between the queue's actions: finished activities go, the page shown is laid out, a changed screen is written.</summary>
        void Tick()
        {
            Reap();
            // As Android does, the page shown is laid out at the screen's size (in device-independent units).
            var size = new Size(Android.Views.Display.WidthPixels / Android.Views.Display.Density, Android.Views.Display.HeightPixels / Android.Views.Display.Density);
            if (CurrentPage is Page page && page.Bounds.Size != size)
                page.Layout(new Rectangle(Point.Zero, size));
            var now = Screen;
            if (now != screen)
            {
                screen = now;
                output.WriteLine("Page: " + (now.Length == 0 ? "(none)" : now));
            }
        }

        /// <summary>Pumps the main-thread queue until the condition holds or the time is up; true when it held.</summary>
        public bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            return MainThreadQueue.RunUntil(() => { Tick(); return condition(); }, timeout);
        }

        /// <summary>Pumps the main-thread queue for the given time.</summary>
        public void Pump(TimeSpan time)
        {
            RunUntil(() => false, time);
        }

        /// <summary>Presses the back button on the top activity, then runs what it queued.</summary>
        public void Back()
        {
            TopActivity?.PerformBackPressed();
            Pump(TimeSpan.FromMilliseconds(100));
        }

        /// <summary>Destroys the activities, closes the popups and resets the stand-ins' state and the app's singletons, so that
        /// a next Start begins afresh as a new process (the storage folder is read again from ANDROID_STANDIN_ROOT or the argument).</summary>
        public void Stop()
        {
            StandInSystem.ActivityStarted -= OnActivityStarted;
            while (TopActivity != null)
                Destroy(TopActivity);
            foreach (var popup in PopupNavigation.Instance.PopupStack.Reverse())
                PopupNavigation.Instance.RemovePageAsync(popup);
            Application?.OnTerminate();
            Application = null;
            Xamarin.Forms.Application.Current = null;
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = null;
            StandInSystem.CurrentActivity = null;
            StandInSystem.StartedActivities.Clear();
            StandInSystem.StartedServices.Clear();
            StandInSystem.SentBroadcasts.Clear();
            StandInSystem.RegisteredReceivers.Clear();
            StandInSystem.DataRoot = null;
            screen = "";
            // The process ends: its singletons, the push receiver set for it, and what waits on its main thread go.
            ResetSingletons();
            CN.Jpush.Android.Api.JPushInterface.ReceiverType = null;
            MainThreadQueue.Clear();
            // Choices a test queued for dialogs that never came are not the next start's.
            Dialogs.QueuedChoices.Clear();
            Acr.UserDialogs.UserDialogs.QueuedChoices.Clear();
        }

        /// <summary>The app's process-wide singletons (created on first use, as in a new process): the settings with their
        /// cached user and devices, the push service with the handlers of its view models, the database connection, the
        /// report being built, the data-validity watch, the report upload's flag; and the handlers attached to the WeChat helper.</summary>
        public static void ResetSingletons()
        {
            foreach (var type in new[] { typeof(SleepInterventionSystem.Helpers.Settings), typeof(SelreLix.Notification.JPush.Droid.NotificationService),
                typeof(SleepInterventionSystem.DAL.DbContext), typeof(SleepInterventionSystem.Helpers.MattressReportSaver), typeof(SleepInterventionSystem.Helpers.InvalidDataHelper) })
                type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The report upload's reentry flag is the process's too: a process ended mid-upload leaves it set.
            typeof(SleepInterventionSystem.Helpers.WebAPIHelper).GetField("_isInsertMattressReport", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // The handlers its view models attached to the WeChat SDK's helper go with the process (WeChat, installed or not, stays).
            foreach (var field in typeof(WeChat.Android.WeChatHelper).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                field.SetValue(WeChat.Android.WeChatHelper.GetInstance(), null);
        }
    }
}
