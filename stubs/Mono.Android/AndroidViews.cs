// Stand-in for the Android.Views, Android.Widget, Android.Graphics, Android.Media, Android.Bluetooth,
// Android.Icu, Android.Hardware and Android.Manifest parts of Mono.Android (not the package itself): views
// keep their properties but draw nothing; a toast is one line on stdout; media players keep their state
// and play no sound.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android
{
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string Internet = "android.permission.INTERNET";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b, byte a = 255) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;
        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color ParseColor(string colorString)
        {
            // Only #RRGGBB and #AARRGGBB are accepted, while Android also takes color names such
            // as "red". Non-hex digits raise .NET's FormatException from Convert rather than
            // Android's IllegalArgumentException.
            if (string.IsNullOrEmpty(colorString) || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            var v = Convert.ToUInt32(colorString.Substring(1), 16);
            if (colorString.Length == 7) v |= 0xFF000000;
            return new Color(unchecked((int)v));
        }

        public static implicit operator int(Color c) => c.argb;
        public override string ToString() => "#" + ((uint)argb).ToString("X8");
    }

    public enum Format { Transparent = -2, Translucent = -3, Opaque = -1, Rgba8888 = 1 }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}

namespace Android.Views
{
    public enum StatusBarVisibility { Visible = 0, Hidden = 1 }

    [Flags]
    public enum SystemUiFlags { Visible = 0, LowProfile = 1, HideNavigation = 2, Fullscreen = 4, LayoutStable = 256, LayoutHideNavigation = 512, LayoutFullscreen = 1024, Immersive = 2048, ImmersiveSticky = 4096, LightStatusBar = 8192 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 8388611, End = 8388613, FillVertical = 112 }

    [Flags]
    public enum WindowManagerFlags { NotFocusable = 8, NotTouchModal = 32, LayoutInScreen = 256, Fullscreen = 1024, KeepScreenOn = 128, TranslucentStatus = 67108864, TranslucentNavigation = 134217728, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }

    public enum WindowManagerTypes { Application = 2, SystemAlert = 2003, SystemError = 2010, ApplicationOverlay = 2038, Toast = 2005 }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public sealed class MotionEvent : Java.Lang.Object
    {
        /// <summary>
        /// Both coordinates are always 0 here, unlike Android, which reports where the touch
        /// happened.
        /// </summary>
        public float GetX() => 0;
        public float GetY() => 0;
    }

    public class View : Java.Lang.Object
    {
        public interface IOnSystemUiVisibilityChangeListener : IJavaObject
        {
            void OnSystemUiVisibilityChange([GeneratedEnum] StatusBarVisibility visibility);
        }

        IOnSystemUiVisibilityChangeListener uiListener;
        StatusBarVisibility uiVisibility;

        public View(Context context) { Context = context; }
        public View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; }
        public Drawable Background { get; set; }
        public ViewStates Visibility { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// Width and Height are always 0 here, while Android gives the size found by layout.
        /// </summary>
        public int Width => 0;
        public int Height => 0;

        public StatusBarVisibility SystemUiVisibility
        {
            get => uiVisibility;
            set { uiVisibility = value; uiListener?.OnSystemUiVisibilityChange(value); }
        }

        public void SetBackground(Drawable background) { Background = background; }
        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetOnSystemUiVisibilityChangeListener(IOnSystemUiVisibilityChangeListener l) { uiListener = l; }
        public void Invalidate() { }
        public void RequestLayout() { }
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;
    }

    public interface IViewManager : IJavaObject
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    public interface IViewParent : IJavaObject { }

    public abstract class ViewGroup : View, IViewManager, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams() { }
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => children.Count;
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, whereas Android returns
        /// null.
        /// </summary>
        public View GetChildAt(int index) => children[index];
        public void AddView(View child) { children.Add(child); }
        /// <summary>
        /// Neither AddView sets a parent or rejects a view that already has one, while Android
        /// throws IllegalStateException for such a view.
        /// </summary>
        public void AddView(View view, LayoutParams @params) { view.LayoutParameters = @params; children.Add(view); }
        public void RemoveView(View view) { children.Remove(view); }
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
        protected abstract void OnLayout(bool changed, int l, int t, int r, int b);
    }

    public class FrameLayoutBase : ViewGroup
    {
        public FrameLayoutBase(Context context) : base(context) { }
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() { }
        public Format Format { get; set; }
        public GravityFlags Gravity { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public WindowManagerTypes Type { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public interface IWindowManager : IViewManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        /// <summary>The stand-in phone screen: 1080 x 1920 pixels at density 3 (480 dpi).</summary>
        public static int WidthPixels { get; set; } = 1080;
        public static int HeightPixels { get; set; } = 1920;
        public static float Density { get; set; } = 3f;

        internal static DisplayMetrics NewMetrics()
        {
            var m = new DisplayMetrics();
            Fill(m);
            return m;
        }

        static void Fill(DisplayMetrics m)
        {
            m.WidthPixels = WidthPixels;
            m.HeightPixels = HeightPixels;
            m.Density = Density;
            m.ScaledDensity = Density;
            m.DensityDpi = (int)(Density * 160);
            m.Xdpi = m.Ydpi = Density * 160;
        }

        public void GetMetrics(DisplayMetrics outMetrics) { Fill(outMetrics); }
        /// <summary>
        /// Gives the same values as GetMetrics. On Android, GetMetrics leaves out system
        /// decorations such as the navigation bar, so its size can be smaller than the real one.
        /// </summary>
        public void GetRealMetrics(DisplayMetrics outMetrics) { Fill(outMetrics); }
    }

    internal sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        readonly List<View> views = new List<View>();
        public Display DefaultDisplay { get; } = new Display();
        public void AddView(View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; lock (views) views.Add(view); }
        public void RemoveView(View view) { lock (views) views.Remove(view); }
    }

    public class Window : Java.Lang.Object
    {
        readonly Context context;
        View decor;
        public Window(Context context) { this.context = context; }
        public View DecorView => decor ??= new View(context);
        public WindowManagerFlags Flags { get; private set; }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
        /// <summary>
        /// Both bar colors are ignored here.
        /// </summary>
        public void SetStatusBarColor(Color color) { }
        public void SetNavigationBarColor(Color color) { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public static LayoutInflater From(Context context) => new LayoutInflater();
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        /// <summary>
        /// The context and duration are ignored, and only the text is kept.
        /// </summary>
        public static Toast MakeText(Context context, string text, [GeneratedEnum] ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, [GeneratedEnum] ToastLength duration) => new Toast(text?.ToString());
        public void Show() { Android.Runtime.StandInSystem.Show("toast", text); }
        public void Cancel() { }
    }

    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context) { }
        public TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Views.GravityFlags Gravity { get; set; }
        public string Text { get; set; }
        public float TextSize { get; set; }
        /// <summary>
        /// The color is ignored.
        /// </summary>
        public void SetTextColor(Color color) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public class LinearLayout : Android.Views.ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
    }

    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context) { }
    }
}

namespace Android.Media
{
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }

    /// <summary>Keeps a player's state as Android's does; plays no sound. Completion never comes by itself:
    /// the host (or a test) may call RaiseCompletion.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        static readonly List<MediaPlayer> live = new List<MediaPlayer>();
        string source;
        bool prepared;

        public MediaPlayer() { lock (live) live.Add(this); }

        /// <summary>The players made and not yet released: what the device's audio output has.</summary>
        public static IReadOnlyList<MediaPlayer> Live { get { lock (live) return live.ToArray(); } }

        public bool IsPlaying { get; private set; }
        public bool Looping { get; set; }
        public float LeftVolume { get; private set; } = 1f;
        public float RightVolume { get; private set; } = 1f;
        public string DataSource => source;
        public MediaPlayer NextMediaPlayer { get; private set; }
        public bool IsReleased { get; private set; }
        public int CurrentPosition => 0;
        public int Duration => 0;

        public event EventHandler Completion;
        public event EventHandler Prepared;

        void Alive() { if (IsReleased) throw new Java.Lang.IllegalStateException("released"); }

        public void SetDataSource(string path)
        {
            Alive();
            if (source != null) throw new Java.Lang.IllegalStateException("data source already set");
            if (string.IsNullOrEmpty(path) || (!path.Contains("://") && !System.IO.File.Exists(path)))
                throw new Java.IO.IOException("setDataSource failed: " + path);
            source = path;
        }
        public void Prepare()
        {
            Alive();
            if (source == null) throw new Java.Lang.IllegalStateException("no data source");
            prepared = true;
            Prepared?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Prepares synchronously and raises Prepared before returning, whereas Android prepares in
        /// the background and raises it later.
        /// </summary>
        public void PrepareAsync() { Prepare(); }
        public void Start()
        {
            Alive();
            if (!prepared) throw new Java.Lang.IllegalStateException("not prepared");
            IsPlaying = true;
        }
        public void Pause() { Alive(); IsPlaying = false; }
        public void Stop() { Alive(); IsPlaying = false; prepared = false; }
        public void Reset() { Alive(); IsPlaying = false; prepared = false; source = null; }
        public void Release() { IsPlaying = false; prepared = false; IsReleased = true; lock (live) live.Remove(this); }
        /// <summary>
        /// The position is ignored, and CurrentPosition and Duration stay 0.
        /// </summary>
        public void SeekTo(int msec) { }
        public void SetVolume(float leftVolume, float rightVolume) { Alive(); LeftVolume = leftVolume; RightVolume = rightVolume; }
        public void SetNextMediaPlayer(MediaPlayer next) { Alive(); NextMediaPlayer = next; }

        /// <summary>Plays out to the end as Android would: the next player takes over, then Completion is raised.</summary>
        public void RaiseCompletion()
        {
            if (Looping) return;
            IsPlaying = false;
            if (NextMediaPlayer != null && NextMediaPlayer.prepared) NextMediaPlayer.IsPlaying = true;
            Completion?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MediaRouter : Java.Lang.Object
    {
        public class RouteInfo : Java.Lang.Object
        {
            public Stream PlaybackStream { get; set; } = Stream.Music;
            public int Volume { get; set; }
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnRouteVolumeChanged(MediaRouter router, RouteInfo info) { }
        }

        public abstract class SimpleCallback : Callback
        {
            protected SimpleCallback() { }
        }
    }
}

namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        /// <summary>
        /// Never null here, while Android gives null on a device without Bluetooth.
        /// </summary>
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public bool IsEnabled { get; private set; } = true;
        /// <summary>Set by a test: the adapter does not come on when asked (Enable answers false), as when the user refuses.</summary>
        public bool StaysOff { get; set; }
        /// <summary>
        /// IsEnabled becomes true at once, whereas on Android Enable only starts turning the
        /// adapter on and the state changes later.
        /// </summary>
        public bool Enable() { if (StaysOff) return false; IsEnabled = true; return true; }
        public bool Disable() { IsEnabled = false; return true; }
    }
}

namespace Android.Hardware
{
    public class Camera : Java.Lang.Object { }
}

namespace Android.Icu.Text
{
    public class AlphabeticIndex : Java.Lang.Object { }
    public class ListFormatter : Java.Lang.Object { }
}

namespace Android.Icu.Util
{
    public enum CalendarField { Year = 1, Month = 2, DayOfMonth = 5, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }

    public abstract class Calendar : Java.Lang.Object
    {
        public static Calendar Instance => new GregorianCalendar();
        public abstract long TimeInMillis { get; set; }
        public abstract void Set([GeneratedEnum] CalendarField field, int value);
        public abstract int Get([GeneratedEnum] CalendarField field);

        public void Set(int year, int month, int date)
        {
            Set(CalendarField.DayOfMonth, 1);
            Set(CalendarField.Year, year);
            Set(CalendarField.Month, month);
            Set(CalendarField.DayOfMonth, date);
        }
    }

    public class GregorianCalendar : Calendar
    {
        DateTime local = DateTime.Now;

        public override long TimeInMillis
        {
            get => new DateTimeOffset(local).ToUnixTimeMilliseconds();
            set => local = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public override int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year: return local.Year;
                case CalendarField.Month: return local.Month - 1;
                case CalendarField.DayOfMonth: return local.Day;
                case CalendarField.HourOfDay: return local.Hour;
                case CalendarField.Minute: return local.Minute;
                case CalendarField.Second: return local.Second;
                // Any field not listed, not only Millisecond, reads the milliseconds here, while
                // Android returns that field's own value. Set below treats unlisted fields the
                // same way.
                default: return local.Millisecond;
            }
        }

        /// <summary>
        /// Each field change moves the date at once and clamps the day. On 31 January, setting
        /// Month to 1 gives 28 or 29 February here, whereas Android's lenient Calendar rolls over
        /// into March.
        /// </summary>
        public override void Set(CalendarField field, int value)
        {
            var d = local;
            switch (field)
            {
                case CalendarField.Year: local = d.AddYears(value - d.Year); break;
                case CalendarField.Month: local = d.AddMonths(value - (d.Month - 1)); break;
                case CalendarField.DayOfMonth: local = d.AddDays(value - d.Day); break;
                case CalendarField.HourOfDay: local = d.AddHours(value - d.Hour); break;
                case CalendarField.Minute: local = d.AddMinutes(value - d.Minute); break;
                case CalendarField.Second: local = d.AddSeconds(value - d.Second); break;
                default: local = d.AddMilliseconds(value - d.Millisecond); break;
            }
        }
    }
}
