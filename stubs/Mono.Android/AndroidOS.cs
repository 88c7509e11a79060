// Stand-in for the Android.OS, Android.Net, Android.Database, Android.Util and Android.Text parts of
// Mono.Android (not the package itself): bundles, URIs, build info, the device's storage as a local folder.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    public interface IBinder : IJavaObject { }
    public interface IInterface : IJavaObject { IBinder AsBinder(); }
    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }
    public interface IParcelableCreator : IJavaObject
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }
    public sealed class Parcel : Java.Lang.Object { }
    [Flags] public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        public Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public ICollection<string> KeySet() => new List<string>(map.Keys);
        public bool ContainsKey(string key) => map.ContainsKey(key);
        public bool IsEmpty => map.Count == 0;
        public int Size() => map.Count;
        public void Remove(string key) { map.Remove(key); }
        public void Clear() { map.Clear(); }

        public Java.Lang.Object Get(string key)
        {
            if (!map.TryGetValue(key, out var v) || v == null) return null;
            if (v is Java.Lang.Object o) return o;
            return new Java.Lang.Object { boxed = v };
        }
        public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
        public int GetInt(string key, int defaultValue = 0) => map.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public long GetLong(string key, long defaultValue = 0) => map.TryGetValue(key, out var v) && v is long i ? i : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => map.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public void PutString(string key, string value) { map[key] = value; }
        public void PutInt(string key, int value) { map[key] = value; }
        public void PutLong(string key, long value) { map[key] = value; }
        public void PutBoolean(string key, bool value) { map[key] = value; }
        internal void Put(string key, object value) { map[key] = value; }
    }

    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle() { }
        public Bundle(Bundle b) { if (b != null) foreach (var p in b.map) map[p.Key] = p.Value; }
        public void PutAll(Bundle b) { if (b != null) foreach (var p in b.map) map[p.Key] = p.Value; }
        public void PutBundle(string key, Bundle value) { map[key] = value; }
        public Bundle GetBundle(string key) => map.TryGetValue(key, out var v) ? v as Bundle : null;
        public int DescribeContents() => 0;
        /// <summary>
        /// Writes nothing into the parcel in this stub, while Android's Bundle writes its contents
        /// there.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags) { }
    }

    public enum BuildVersionCodes
    {
        Base = 1, Gingerbread = 9, Honeycomb = 11, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18,
        Kitkat = 19, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31,
    }

    public static class Build
    {
        public static string Manufacturer { get; set; } = "StandIn";
        public static string Model { get; set; } = "net10.0";
        public static string Brand { get; set; } = "StandIn";

        public static class VERSION
        {
            /// <summary>The Android level the stand-in reports (28, Android 9).</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
            public static string Release { get; set; } = "9";
        }
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryDownloads => "Download";
        public static string DirectoryDocuments => "Documents";
        public static string DirectoryMusic => "Music";
        public static string DirectoryPictures => "Pictures";
        public static string ExternalStorageState { get; set; } = MediaMounted;

        /// <summary>The device's shared storage: a folder under StandInSystem.DataRoot.</summary>
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                // The folder is created on every read if it is missing, whereas Android's getter
                // only returns the path.
                var p = System.IO.Path.Combine(StandInSystem.DataRoot, "storage", "emulated", "0");
                System.IO.Directory.CreateDirectory(p);
                return new Java.IO.File(p);
            }
        }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(ExternalStorageDirectory.AbsolutePath, type ?? "");
        }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
        /// <summary>
        /// Ignores pid and ends this process with exit code 0, whereas Android kills the process
        /// with the given id.
        /// </summary>
        public static void KillProcess(int pid) { System.Environment.Exit(0); }
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        /// <summary>
        /// Every thread gets the main looper here, while Android returns null on a thread that has
        /// no looper.
        /// </summary>
        public static Looper MyLooper() => MainLooper;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        /// <summary>
        /// The looper is ignored.
        /// </summary>
        public Handler(Looper looper) { }
        /// <summary>
        /// Runs the action at once on the calling thread, whereas Android queues it on the
        /// handler's looper and runs it later.
        /// </summary>
        public bool Post(Action action) { action(); return true; }
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString) => new StringUri(uriString);
        public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

        public abstract string Scheme { get; }
        public abstract string Host { get; }
        public abstract string Path { get; }
        public abstract string Query { get; }

        public string GetQueryParameter(string key)
        {
            var q = Query;
            if (string.IsNullOrEmpty(q)) return null;
            foreach (var part in q.Split('&'))
            {
                var i = part.IndexOf('=');
                var k = i < 0 ? part : part.Substring(0, i);
                if (System.Uri.UnescapeDataString(k) == key)
                    return i < 0 ? "" : System.Uri.UnescapeDataString(part.Substring(i + 1).Replace('+', ' '));
            }
            return null;
        }

        sealed class StringUri : Uri
        {
            readonly string text;
            /// <summary>
            /// A null string becomes an empty URI here, while Android's Uri.parse throws on null.
            /// </summary>
            public StringUri(string text) { this.text = text ?? ""; }
            string Rest => text.IndexOf(':') >= 0 ? text.Substring(text.IndexOf(':') + 1) : text;
            public override string Scheme => text.IndexOf(':') > 0 ? text.Substring(0, text.IndexOf(':')) : null;
            public override string Host
            {
                get
                {
                    var r = Rest;
                    if (!r.StartsWith("//")) return null;
                    r = r.Substring(2);
                    var end = r.IndexOfAny(new[] { '/', '?', '#' });
                    var h = end < 0 ? r : r.Substring(0, end);
                    var at = h.LastIndexOf('@'); if (at >= 0) h = h.Substring(at + 1);
                    var colon = h.LastIndexOf(':'); if (colon >= 0) h = h.Substring(0, colon);
                    return h;
                }
            }
            public override string Path
            {
                get
                {
                    var r = Rest;
                    if (r.StartsWith("//")) { r = r.Substring(2); var s = r.IndexOf('/'); r = s < 0 ? "" : r.Substring(s); }
                    var end = r.IndexOfAny(new[] { '?', '#' });
                    return System.Uri.UnescapeDataString(end < 0 ? r : r.Substring(0, end));
                }
            }
            public override string Query
            {
                get
                {
                    var q = text.IndexOf('?');
                    if (q < 0) return null;
                    var r = text.Substring(q + 1);
                    var h = r.IndexOf('#');
                    return h < 0 ? r : r.Substring(0, h);
                }
            }
            public override string ToString() => text;
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int DensityDpi { get; set; }
        public int HeightPixels { get; set; }
        public int WidthPixels { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }

    public static class Log
    {
        /// <summary>
        /// Each method writes to standard error and returns 0, unlike Android, which returns the
        /// number of bytes written to the log.
        /// </summary>
        public static int Debug(string tag, string msg) { Console.Error.WriteLine("D/" + tag + ": " + msg); return 0; }
        public static int Info(string tag, string msg) { Console.Error.WriteLine("I/" + tag + ": " + msg); return 0; }
        public static int Warn(string tag, string msg) { Console.Error.WriteLine("W/" + tag + ": " + msg); return 0; }
        public static int Error(string tag, string msg) { Console.Error.WriteLine("E/" + tag + ": " + msg); return 0; }
    }

    public class Pair : Java.Lang.Object
    {
        public Pair(Java.Lang.Object first, Java.Lang.Object second) { First = first; Second = second; }
        public Java.Lang.Object First { get; }
        public Java.Lang.Object Second { get; }
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Android.Content.Context context) : base(context) { }
        /// <summary>
        /// Does nothing in this stub, while Android records the suffix for the WebView data folder.
        /// </summary>
        public static void SetDataDirectorySuffix(string suffix) { }
    }
}
