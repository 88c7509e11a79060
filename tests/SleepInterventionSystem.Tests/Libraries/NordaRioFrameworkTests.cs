/*
 * These tests start the framework as an app would. PhoneApplication runs the base OnCreate and
 * Initialize. NordaActivity is then given that application, sets up the base activity and Forms,
 * and loads a NordaApp, whose OnInitialized starts InitializeAsync and shows a navigation page.
 * Start does all of this in a new data directory with the DbContext singleton cleared, so each
 * start gets its own database file. The tests await the app's start task and check the server
 * address, the screen resource and the user table; they also check that Back closes an open popup
 * before it finishes the activity.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using NordaRio.Android;
using NordaRio.Core.Controllers;
using NordaRio.Core.DAL;
using NordaRio.Forms;
using Prism;
using Prism.Ioc;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SelreLix.Xamarin.Device;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Libraries
{
    /// <summary>
    /// The NordaRio framework as an app built on it would use it: an Application on NordaRio.Android's MainApplicationBase,
    /// an activity on MainActivityBase loading an app on NordaRio.Forms's ApplicationBase with NordaRio.Android's AndroidInitializerBase,
    /// whose start sets NordaRio.Core's WebController and database up.
    /// </summary>
    [Collection("App")]
    public class NordaRioFrameworkTests
    {
        sealed class PhoneApplication : MainApplicationBase
        {
            /// <summary>
            /// Built from managed code, with no existing Java handle passed in.
            /// </summary>
            public PhoneApplication() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
            public override void OnCreate() { base.OnCreate(); Initialize(); }
        }

        sealed class NordaApp : ApplicationBase
        {
            /// <summary>
            /// Holds the task from InitializeAsync so a test can await the asynchronous part of
            /// start-up; it is null until OnInitialized runs.
            /// </summary>
            public Task Started;
            public NordaApp(IPlatformInitializer initializer) : base(initializer) { }
            /// <summary>
            /// Registers nothing of its own; the tests use only what the framework registers.
            /// </summary>
            protected override void RegisterTypes(IContainerRegistry containerRegistry) { }
            protected override void OnInitialized()
            {
                Started = InitializeAsync();
                MainPage = new NavigationPage(new ContentPage());
            }
        }

        sealed class NordaActivity : MainActivityBase
        {
            public NordaApp App;
            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Forms.Init has to run before LoadApplication, so the order here is: base set-up,
                // framework Initialize, Forms, then the app.
                Initialize(savedInstanceState);
                Xamarin.Forms.Forms.Init(this, savedInstanceState);
                LoadApplication(App = new NordaApp(new AndroidInitializerBase()));
            }
        }

        static NordaActivity Start()
        {
            // A new directory per start, made unique by a GUID, so files from an earlier start are
            // never picked up.
            StandInSystem.DataRoot = Path.Combine(Path.GetTempPath(), "nordario-tests-" + Guid.NewGuid().ToString("N"));
            // A fresh database for this start: DbContext fixes its file at first use.
            typeof(DbContext).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var application = new PhoneApplication();
            application.OnCreate();
            // The application is set before PerformCreate, so the activity's OnCreate runs against
            // this application.
            var activity = new NordaActivity { Application = application };
            activity.PerformCreate(null);
            return activity;
        }

        [Fact]
        public async Task AppStartSetsUpServerAddressDatabaseAndScreen()
        {
            // Points WebController at another setting first, so the assertion below shows that the
            // start itself set the app address.
            WebController.Initialize("other");

            var app = Start().App;
            await app.Started;

            Assert.Equal(WebController.IXSATRO_URI_HTTPS + "cloud-app", WebController.IXSATRO_APP_URI);
            var screen = Assert.IsAssignableFrom<IScreenService>(app.Resources["SS"]);
            Assert.Equal(1080, screen.DesignWidth);
            // The database file is ConnectionString taken as a file name inside the app data
            // directory.
            var file = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, DbContext.ConnectionString);
            // Table creation can finish after Started, so this polls up to 50 times, 100 ms apart,
            // for at most about 5 seconds.
            for (int i = 0; i < 50 && !HasUserTable(file); i++) await Task.Delay(100);
            Assert.True(HasUserTable(file));
        }

        /// <summary>
        /// Returns false while the file does not exist; otherwise it is true only when
        /// sqlite_master lists exactly one table named UserInfo.
        /// </summary>
        static bool HasUserTable(string file)
        {
            if (!File.Exists(file)) return false;
            using (var db = new SQLiteConnection(file))
                return db.ExecuteScalar<int>("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = ?", nameof(UserInfo)) == 1;
        }

        [Fact]
        public async Task BackClosesAnOpenPopupBeforeLeaving()
        {
            var activity = Start();
            await PopupNavigation.Instance.PushAsync(new PopupPage());

            // The first Back only pops the popup and the activity stays. With the popup stack
            // empty, the second Back finishes the activity.
            activity.PerformBackPressed();

            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.False(activity.IsFinishing);

            activity.PerformBackPressed();

            Assert.True(activity.IsFinishing);
        }
    }
}
