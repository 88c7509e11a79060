// Stand-in for the Android.App part of Mono.Android (not the package itself): Application, Activity and
// Service keep the lifecycle methods apps override plus public Perform* calls through which the host runs
// them; system services (download, alarm, notification, keyguard) are kept simple. Notifications and
// toasts are one line on stdout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        static Application current;

        public Application() { current = this; }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { current = this; }

        /// <summary>The application's context: the last Application created (a plain one when none is).</summary>
        public static Context Context => current ??= new Application();
        public static string ProcessName => StandInSystem.PackageName;
        public override Context ApplicationContext => this;

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
        public virtual void OnLowMemory() { }
    }

    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }
        public ContextThemeWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Activity : ContextThemeWrapper
    {
        Window window;

        public Activity() { }
        public Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application { get; set; }
        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public virtual IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);
        public virtual Window Window => window ??= new Window(this);
        public Activity ParentActivity => null;

        /// <summary>
        /// Only the flag is set; Android would go on to pause, stop and destroy the activity, but
        /// here that happens only when the host calls the Perform methods.
        /// </summary>
        public virtual void Finish() { IsFinishing = true; }
        public void SetContentView(int layoutResID) { }
        public void SetContentView(View view) { }

        /// <summary>The stand-in device grants what is asked and answers at once.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // The array's entries keep the default value 0, which is Permission.Granted, so every
            // permission is reported granted; Android instead shows a prompt and calls
            // OnRequestPermissionsResult later with the user's answers.
            var results = new Permission[permissions.Length];
            lock (PackageManager.GrantedPermissions)
                foreach (var p in permissions) PackageManager.GrantedPermissions.Add(p);
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        /// <summary>
        /// The action runs at once on the calling thread, whereas Android posts it to the UI thread
        /// when called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) { action(); }
        /// <summary>
        /// The request code is dropped and no result comes back by itself; Android calls
        /// OnActivityResult when the started activity finishes, while here only
        /// PerformActivityResult does.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode) { StartActivity(intent); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        // The host's way in: Android itself calls these lifecycle methods.
        public void PerformCreate(Bundle savedInstanceState)
        {
            // Android has no such public entry points; here the host drives the lifecycle, and
            // creation takes Application from Application.Context only while it is still null.
            if (Application == null && Application.Context is Application app) Application = app;
            StandInSystem.CurrentActivity = this;
            OnCreate(savedInstanceState);
        }
        public void PerformStart() { OnStart(); }
        public void PerformRestart() { OnRestart(); }
        public void PerformResume() { StandInSystem.CurrentActivity = this; OnResume(); }
        public void PerformPause() { OnPause(); }
        public void PerformStop() { OnStop(); }
        public void PerformDestroy() { OnDestroy(); IsDestroyed = true; }
        public void PerformNewIntent(Intent intent) { OnNewIntent(intent); }
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }
        public void PerformBackPressed() { OnBackPressed(); }
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1, RedeliverIntent = 3, StickyCompatibility = 0 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application => Application.Context as Application;
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
        /// <summary>
        /// Does nothing, so the service keeps running; Android stops the service and calls
        /// OnDestroy.
        /// </summary>
        public void StopSelf() { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool Exported { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Icon { get; set; }
        public string RoundIcon { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public string TaskAffinity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool LargeHeap { get; set; }
        public bool UsesCleartextTraffic { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Process { get; set; }
        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
        public string DataScheme { get; set; }
        public string DataMimeType { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    // ---- system services ----

    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    [Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864, Mutable = 33554432 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags, string kind)
        {
            Context = context; RequestCode = requestCode; Intent = intent; Flags = flags; Kind = kind;
        }
        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }
        public string Kind { get; }

        /// <summary>
        /// Flags are stored but not acted on, and each call makes a new object, whereas Android
        /// returns the existing matching PendingIntent, updates it for UpdateCurrent and gives null
        /// for NoCreate when none exists.
        /// </summary>
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "broadcast");
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "activity");
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(context, requestCode, intent, flags, "service");

        /// <summary>Does what the pending intent stands for, through the context it was made with.</summary>
        public void Send()
        {
            switch (Kind)
            {
                case "broadcast": Context.SendBroadcast(Intent); break;
                case "activity": Context.StartActivity(Intent); break;
                default: Context.StartService(Intent); break;
            }
        }
    }

    public sealed class AlarmManager : Java.Lang.Object
    {
        public sealed class Alarm
        {
            public AlarmType Type;
            public long TriggerAtMillis;
            public long IntervalMillis;
            public PendingIntent Operation;
        }

        /// <summary>The alarms set, for the host (or a test) to fire.</summary>
        public readonly List<Alarm> Alarms = new List<Alarm>();

        public void SetRepeating([GeneratedEnum] AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            lock (Alarms)
            {
                // An earlier alarm is replaced when its request code and intent action match;
                // Android also compares the intent's data, type, component and categories.
                Alarms.RemoveAll(a => a.Operation.RequestCode == operation.RequestCode && a.Operation.Intent?.Action == operation.Intent?.Action);
                Alarms.Add(new Alarm { Type = type, TriggerAtMillis = triggerAtMillis, IntervalMillis = intervalMillis, Operation = operation });
            }
        }

        public void Set([GeneratedEnum] AlarmType type, long triggerAtMillis, PendingIntent operation) => SetRepeating(type, triggerAtMillis, 0, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms) Alarms.RemoveAll(a => a.Operation.RequestCode == operation.RequestCode && a.Operation.Intent?.Action == operation.Intent?.Action);
        }
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5, Unspecified = -1000 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, [GeneratedEnum] NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();
        public void CreateNotificationChannel(NotificationChannel channel) { lock (Channels) Channels[channel.Id] = channel; }
        public void Notify(int id, Notification notification) { StandInSystem.Show("notification", notification?.Title + " " + notification?.Text); }
        public void Cancel(int id) { }
        public void CancelAll() { }
    }

    public class KeyguardManager : Java.Lang.Object
    {
        /// <summary>Whether the stand-in screen is locked (the host may set it).</summary>
        public static bool Locked { get; set; }
        public bool InKeyguardRestrictedInputMode() => Locked;
        public bool IsKeyguardLocked => Locked;
    }

    public enum DownloadStatus { Pending = 1, Running = 2, Paused = 4, Successful = 8, Failed = 16 }
    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }

    /// <summary>Downloads for real (http, https or file URIs) to the request's destination, on a worker.</summary>
    public class DownloadManager : Java.Lang.Object
    {
        public const string ColumnStatus = "status";
        public const string ColumnBytesDownloadedSoFar = "bytes_so_far";
        public const string ColumnTotalSizeBytes = "total_size";
        public const string ColumnLocalUri = "local_uri";
        public const string ColumnId = "_id";

        static readonly HttpClient http = new HttpClient();
        long nextId = 1;

        sealed class Job
        {
            public long Id;
            public volatile int Status = (int)DownloadStatus.Pending;
            public long SoFar;
            public long Total = -1;
            public string Destination;
        }

        readonly Dictionary<long, Job> jobs = new Dictionary<long, Job>();

        public class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) { Uri = uri; }
            public Android.Net.Uri Uri { get; }
            internal string destination;
            public string MimeType { get; private set; }
            public Request SetDestinationUri(Android.Net.Uri uri) { destination = uri?.Path; return this; }
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath)
            {
                destination = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(dirType ?? "").AbsolutePath, subPath);
                return this;
            }
            public Request SetMimeType(string mimeType) { MimeType = mimeType; return this; }
            /// <summary>
            /// Visibility, title and description are ignored, so no download notification appears
            /// as it would on Android.
            /// </summary>
            public Request SetNotificationVisibility([GeneratedEnum] DownloadVisibility visibility) { return this; }
            public Request SetTitle(string title) { return this; }
            public Request SetDescription(string description) { return this; }
        }

        public class Query : Java.Lang.Object
        {
            internal long[] ids;
            public Query SetFilterById(params long[] ids) { this.ids = ids; return this; }
        }

        public long Enqueue(Request request)
        {
            var job = new Job();
            lock (jobs) { job.Id = nextId++; jobs[job.Id] = job; }
            job.Destination = request.destination ?? Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, Path.GetFileName(request.Uri.Path ?? "download"));
            var uri = request.Uri.ToString();
            Task.Run(async () =>
            {
                try
                {
                    job.Status = (int)DownloadStatus.Running;
                    Directory.CreateDirectory(Path.GetDirectoryName(job.Destination));
                    Stream src;
                    // A file: URI is copied from disk here, whereas Android's Request accepts only
                    // http and https URIs.
                    if (uri.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        var p = request.Uri.Path;
                        job.Total = new FileInfo(p).Length;
                        src = File.OpenRead(p);
                    }
                    else
                    {
                        var resp = await http.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);
                        resp.EnsureSuccessStatusCode();
                        job.Total = resp.Content.Headers.ContentLength ?? -1;
                        src = await resp.Content.ReadAsStreamAsync();
                    }
                    using (src)
                    using (var dst = File.Create(job.Destination))
                    {
                        var buf = new byte[81920];
                        int n;
                        while ((n = await src.ReadAsync(buf, 0, buf.Length)) > 0)
                        {
                            await dst.WriteAsync(buf, 0, n);
                            System.Threading.Interlocked.Add(ref job.SoFar, n);
                        }
                    }
                    if (job.Total < 0) job.Total = job.SoFar;
                    job.Status = (int)DownloadStatus.Successful;
                }
                catch (Exception e)
                {
                    Android.Util.Log.Error("DownloadManager", uri + ": " + e.Message);
                    job.Status = (int)DownloadStatus.Failed;
                }
            });
            return job.Id;
        }

        public ICursor InvokeQuery(Query query)
        {
            var rows = new List<Job>();
            lock (jobs)
            {
                if (query.ids == null) rows.AddRange(jobs.Values);
                else foreach (var id in query.ids) if (jobs.TryGetValue(id, out var j)) rows.Add(j);
            }
            return new Cursor(rows);
        }

        /// <summary>
        /// Only the job records are dropped: a running copy carries on and the file stays, whereas
        /// Android stops the download and deletes its file, partial or complete.
        /// </summary>
        public int Remove(params long[] ids)
        {
            int n = 0;
            lock (jobs) foreach (var id in ids) if (jobs.Remove(id)) n++;
            return n;
        }

        sealed class Cursor : Java.Lang.Object, ICursor
        {
            static readonly string[] columns = { ColumnId, ColumnStatus, ColumnBytesDownloadedSoFar, ColumnTotalSizeBytes, ColumnLocalUri };
            readonly List<Job> rows;
            int pos = -1;
            public Cursor(List<Job> rows) { this.rows = rows; }
            /// <summary>
            /// The cursor has one row position: MoveToFirst works but there is no MoveToNext,
            /// unlike Android cursors, so only the first matching job can be read.
            /// </summary>
            public bool MoveToFirst() { pos = 0; return rows.Count > 0; }
            public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
            public long GetLong(int columnIndex)
            {
                var j = rows[pos];
                switch (columnIndex)
                {
                    case 0: return j.Id;
                    case 1: return j.Status;
                    case 2: return System.Threading.Interlocked.Read(ref j.SoFar);
                    case 3: return j.Total;
                    default: return 0;
                }
            }
            public int GetInt(int columnIndex) => (int)GetLong(columnIndex);
            public string GetString(int columnIndex) => columnIndex == 4 ? "file://" + rows[pos].Destination : GetLong(columnIndex).ToString();
            public void Close() { }
        }
    }
}
