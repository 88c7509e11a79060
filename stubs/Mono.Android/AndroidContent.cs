// Stand-in for the Android.Content part of Mono.Android (not the package itself): contexts, intents and
// receivers. Starting an activity or service and sending a broadcast hand the intent to the host
// (Android.Runtime.StandInSystem); the app's files live under StandInSystem.DataRoot.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string DownloadService = "download";
        public const string KeyguardService = "keyguard";
        public const string NotificationService = "notification";
        public const string WindowService = "window";
        public const string AudioService = "audio";
        public const string BluetoothService = "bluetooth";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string MediaRouterService = "media_router";

        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static Resources sharedResources;

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => (Context)Application.Context ?? this;
        public virtual string PackageName => StandInSystem.PackageName;
        public virtual PackageManager PackageManager { get; } = new PackageManager();
        public virtual Resources Resources => sharedResources ??= new Resources();
        public virtual Java.IO.File FilesDir => Dir(System.IO.Path.Combine(StandInSystem.DataRoot, "data", PackageName, "files"));
        public virtual Java.IO.File CacheDir => Dir(System.IO.Path.Combine(StandInSystem.DataRoot, "data", PackageName, "cache"));

        static Java.IO.File Dir(string path)
        {
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            var p = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Android", "data", PackageName, "files");
            if (!string.IsNullOrEmpty(type)) p = System.IO.Path.Combine(p, type);
            return Dir(p);
        }

        public virtual Java.IO.File[] GetExternalFilesDirs(string type) => new[] { GetExternalFilesDir(type) };

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var s))
                {
                    switch (name)
                    {
                        case DownloadService: s = new DownloadManager(); break;
                        case AlarmService: s = new AlarmManager(); break;
                        case NotificationService: s = new NotificationManager(); break;
                        case KeyguardService: s = new KeyguardManager(); break;
                        case WindowService: s = new Android.Views.WindowManagerImpl(); break;
                        // Other names, including AudioService, BluetoothService and
                        // ConnectivityService declared above, give null here, whereas Android
                        // returns their managers; services that are found are one shared instance
                        // for all contexts.
                        default: return null;
                    }
                    services[name] = s;
                }
                return s;
            }
        }

        public virtual void StartActivity(Intent intent) { StandInSystem.StartActivity(this, intent); }
        public virtual ComponentName StartService(Intent service)
        {
            StandInSystem.StartService(this, service);
            return service.Component;
        }
        public virtual ComponentName StartForegroundService(Intent service) => StartService(service);
        public virtual void SendBroadcast(Intent intent) { StandInSystem.SendBroadcast(this, intent); }
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            StandInSystem.Register(receiver, filter);
            // Always returns null, while Android returns the current sticky broadcast that matches
            // the filter, if there is one.
            return null;
        }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) { StandInSystem.Unregister(receiver); }
        public virtual Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context pkg, Type cls) { PackageName = pkg?.PackageName; ClassType = cls; }
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public Type ClassType { get; }
        public string ClassName { get; }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000, ClearTop = 0x04000000, SingleTop = 0x20000000, ClearTask = 0x00008000, NoHistory = 0x40000000,
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionUserPresent = "android.intent.action.USER_PRESENT";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        Bundle extras;
        readonly List<string> categories = new List<string>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(Intent o)
        {
            if (o == null) return;
            Action = o.Action; Data = o.Data; Flags = o.Flags; Package = o.Package; Component = o.Component;
            if (o.extras != null) extras = new Bundle(o.extras);
            categories.AddRange(o.categories);
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Package { get; private set; }
        public ComponentName Component { get; set; }
        /// <summary>The class the intent names (an activity, service or receiver), for the host.</summary>
        public Type ComponentType => Component?.ClassType;
        public Bundle Extras => extras == null ? null : new Bundle(extras);
        public ICollection<string> Categories => categories;

        Bundle E => extras ??= new Bundle();

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent AddCategory(string category) { categories.Add(category); return this; }
        public Intent SetClass(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); return this; }
        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtras(Intent src) { if (src?.extras != null) E.PutAll(src.extras); return this; }
        public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }
        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing, so the intent cannot be carried through a Parcel as Android's can.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        readonly List<string> categories = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        public void AddAction(string action) { actions.Add(action); }
        public void AddCategory(string category) { categories.Add(category); }
        public bool HasAction(string action) => action != null && actions.Contains(action);
        public int CountActions() => actions.Count;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Permission { get; set; }
        public string Process { get; set; }
    }

    public interface IDialogInterface : IJavaObject { }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024, ScreenLayout = 256, UiMode = 512, SmallestScreenSize = 2048, Keyboard = 16, KeyboardHidden = 32, Locale = 4, FontScale = 1073741824, Density = 4096 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Sensor = 4, Behind = 3, User = 2, Locked = 14 }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>Permissions the stand-in device has granted (all that an app asks are granted at first request).</summary>
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        public virtual Permission CheckPermission(string permName, string packageName)
        {
            // The package name is ignored, so a grant counts for any package; Android checks the
            // grant for the named package.
            lock (GrantedPermissions) return GrantedPermissions.Contains(permName) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public float FontScale { get; set; } = 1f;
        public int DensityDpi { get; set; } = 480;
        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
    }

    public class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// Assets are read from an assets folder under DataRoot on disk, not from the app package
        /// as on Android.
        /// </summary>
        public System.IO.Stream Open(string fileName) => System.IO.File.OpenRead(System.IO.Path.Combine(StandInSystem.DataRoot, "assets", fileName));
    }

    public class Resources : Java.Lang.Object
    {
        readonly Configuration configuration = new Configuration();
        readonly Android.Util.DisplayMetrics metrics;

        public Resources()
        {
            metrics = Android.Views.Display.NewMetrics();
        }

        public static Resources System { get; } = new Resources();
        public Configuration Configuration => configuration;
        public Android.Util.DisplayMetrics DisplayMetrics => metrics;

        /// <summary>The stand-in has no compiled resources: no identifier is found (0).</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
        /// <summary>
        /// Any id gives 0 or an empty string, whereas Android throws Resources.NotFoundException
        /// for an id it does not know.
        /// </summary>
        public int GetDimensionPixelSize(int id) => 0;
        public string GetString(int id) => "";

        /// <summary>
        /// Only FontScale and DensityDpi are copied and the metrics argument is ignored; Android
        /// applies the whole configuration, locale included, and the metrics passed.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
        {
            if (config != null && !ReferenceEquals(config, configuration))
            {
                configuration.FontScale = config.FontScale;
                configuration.DensityDpi = config.DensityDpi;
            }
            if (config != null)
            {
                this.metrics.DensityDpi = config.DensityDpi;
            }
        }
    }
}
