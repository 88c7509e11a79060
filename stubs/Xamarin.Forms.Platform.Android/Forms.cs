// Stand-in for Xamarin.Forms.Platform.Android's Forms class (not the package itself): Forms.Init sets
// Device.PlatformServices (RuntimePlatform "Android", the main-thread queue, timers, named sizes,
// assemblies), Device.Info and the system resources provider, as the Android platform does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static string[] flags;

        public static bool IsInitialized { get; private set; }
        public static Context Context { get; private set; }

        // On a phone every assembly of the app is loaded before DependencyService first looks; here
        // it may already have looked, so each [assembly: Dependency] found is registered as well.
        static void RegisterDependencies(Assembly[] assemblies)
        {
            var register = typeof(DependencyService).GetMethods().First(m => m.Name == "Register" && m.GetGenericArguments().Length == 1);
            foreach (var a in assemblies)
            {
                object[] attributes;
                try { attributes = a.GetCustomAttributes(typeof(DependencyAttribute), true); } catch (Exception) { continue; }
                foreach (DependencyAttribute d in attributes)
                {
                    var implementor = typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(d) as Type;
                    if (implementor != null)
                        register.MakeGenericMethod(implementor).Invoke(null, null);
                }
            }
        }

        public static void SetFlags(params string[] flags)
        {
            // Set again by a later activity of the same process (the host restarting the app): they apply at once.
            if (IsInitialized) { Device.SetFlags(flags ?? new string[0]); return; }
            Forms.flags = flags;
        }

        public static void Init(Context activity, Bundle bundle)
        {
            MainThreadQueue.TakeCurrentThread();
            Context = activity;
            if (IsInitialized) return;
            Device.SetFlags(flags ?? new string[0]);
            Device.PlatformServices = new AndroidPlatformServices();
            // The idiom is fixed at Phone and the flow direction at left to right here, whereas
            // Xamarin.Forms on Android picks Tablet for wide screens and takes the layout
            // direction from the device configuration.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute), typeof(ExportCellAttribute), typeof(ExportImageSourceHandlerAttribute) });
            RegisterDependencies(Device.GetAssemblies());
            IsInitialized = true;
        }
    }

    sealed class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(global::Android.Views.Display.WidthPixels, global::Android.Views.Display.HeightPixels);
        public override Size ScaledScreenSize => new Size(global::Android.Views.Display.WidthPixels / ScalingFactor, global::Android.Views.Display.HeightPixels / ScalingFactor);
        public override double ScalingFactor => global::Android.Views.Display.Density;
    }

    sealed class ResourcesProvider : ISystemResourcesProvider
    {
        static Style LabelStyle(double size)
        {
            var s = new Style(typeof(Label));
            s.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
            return s;
        }

        /// <summary>
        /// Only font sizes are set in these styles, whereas the Android provider builds them from
        /// the theme's text appearances.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            var d = new ResourceDictionary();
            d[Device.Styles.TitleStyleKey] = LabelStyle(24);
            d[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            d[Device.Styles.BodyStyleKey] = LabelStyle(14);
            d[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            d[Device.Styles.ListItemTextStyleKey] = LabelStyle(14);
            d[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(12);
            return d;
        }
    }

    sealed class AndroidTicker : Ticker
    {
        Timer timer;
        int posted;
        int life;

        /// <summary>
        /// Signals come from a 16 ms System.Threading.Timer that posts to MainThreadQueue, not from
        /// the display's frame callbacks that drive the Android ticker.
        /// </summary>
        protected override void EnableTimer()
        {
            timer = new Timer(_ =>
            {
                // A signal dropped by MainThreadQueue.Clear never runs: a new life of the queue posts again.
                if (Interlocked.Exchange(ref posted, 1) == 0 || life != MainThreadQueue.Generation)
                {
                    life = MainThreadQueue.Generation;
                    MainThreadQueue.Post(() => { Interlocked.Exchange(ref posted, 0); SendSignals(); });
                }
            }, null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();

        public bool IsInvokeRequired => MainThreadQueue.IsInvokeRequired;
        /// <summary>
        /// The theme is always Light in this stub; on Android it follows the system's night mode.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) { MainThreadQueue.Post(action); }

        public Ticker CreateTicker() => new AndroidTicker();

        public Assembly[] GetAssemblies()
        {
            // Android has every assembly of the app loaded; here the referenced ones are loaded on demand.
            var seen = new Dictionary<string, Assembly>();
            var todo = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            // The app's own assemblies ship beside it (on a phone, in the APK, all loaded at start).
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (IsFramework(name) || AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == name)) continue;
                try { todo.Enqueue(Assembly.Load(AssemblyName.GetAssemblyName(file))); } catch (Exception) { }
            }
            while (todo.Count > 0)
            {
                var a = todo.Dequeue();
                var name = a.GetName().Name;
                if (a.IsDynamic || seen.ContainsKey(name)) continue;
                seen[name] = a;
                if (IsFramework(name)) continue;
                foreach (var r in a.GetReferencedAssemblies())
                {
                    if (seen.ContainsKey(r.Name) || IsFramework(r.Name)) continue;
                    try { todo.Enqueue(Assembly.Load(r)); } catch (Exception) { }
                }
            }
            return seen.Values.ToArray();
        }

        static bool IsFramework(string name) =>
            name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft", StringComparison.Ordinal) ||
            name == "mscorlib" || name == "netstandard" || name.StartsWith("xunit", StringComparison.Ordinal) || name.StartsWith("testhost", StringComparison.Ordinal);

        public string GetHash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return string.Concat(bytes.Select(b => b.ToString("x2")));
            }
        }

        public string GetMD5Hash(string input) => GetHash(input);

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    if (typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) || typeof(SearchBar).IsAssignableFrom(targetElementType))
                        return 18;
                    return 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) return null;
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorageFolder(global::Android.App.Application.Context.FilesDir.AbsolutePath);

        /// <summary>
        /// Opening a URI only reports it through StandInSystem.Show; on Android it starts an
        /// activity with a view intent for the URI.
        /// </summary>
        public void OpenUriAction(Uri uri) { global::Android.Runtime.StandInSystem.Show("open-uri", uri?.ToString()); }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            var life = MainThreadQueue.Generation;
            timer = new Timer(_ =>
            {
                // A timer of an ended process (MainThreadQueue.Clear) stops.
                if (life != MainThreadQueue.Generation) { timer.Dispose(); return; }
                MainThreadQueue.Post(() =>
                {
                    if (life != MainThreadQueue.Generation) { timer.Dispose(); return; }
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        timer.Dispose();
                });
            }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() { global::Android.Runtime.StandInSystem.Show("quit", "application"); }

        /// <summary>
        /// Always zero by zero, because no native view is measured; on Android the element's
        /// renderer measures its native view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }

    sealed class IsolatedStorageFolder : IIsolatedStorageFile
    {
        readonly string root;
        public IsolatedStorageFolder(string root) { this.root = root; }
        string P(string path) => Path.Combine(root, path);
        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(P(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(P(path), mode, access));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
        public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportCellAttribute : HandlerAttribute
    {
        public ExportCellAttribute(Type handler, Type target) : base(handler, target) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportImageSourceHandlerAttribute : HandlerAttribute
    {
        public ExportImageSourceHandlerAttribute(Type handler, Type target) : base(handler, target) { }
    }
}
