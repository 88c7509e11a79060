// Stand-in for the Android system side of Mono.Android (not the package itself): where a real phone's system
// would take an intent (start an activity or a service, deliver a broadcast), this keeps it for the host
// program to run, and it names the folder that stands for the device's storage.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    public static class StandInSystem
    {
        static string dataRoot;
        static readonly object gate = new object();

        /// <summary>The folder standing for the device storage (external storage, app files). Env ANDROID_STANDIN_ROOT or a temp folder.</summary>
        public static string DataRoot
        {
            get
            {
                if (dataRoot == null)
                {
                    var env = System.Environment.GetEnvironmentVariable("ANDROID_STANDIN_ROOT");
                    dataRoot = string.IsNullOrEmpty(env) ? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "android-standin") : env;
                }
                System.IO.Directory.CreateDirectory(dataRoot);
                return dataRoot;
            }
            set { dataRoot = value; }
        }

        /// <summary>The package name the stand-in reports for the app.</summary>
        public static string PackageName { get; set; } = "com.hc.sleepintervention";

        public static readonly Queue<Intent> StartedActivities = new Queue<Intent>();
        public static readonly Queue<Intent> StartedServices = new Queue<Intent>();
        public static readonly Queue<Intent> SentBroadcasts = new Queue<Intent>();
        public static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> RegisteredReceivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        public static event Action<Context, Intent> ActivityStarted;
        public static event Action<Context, Intent> ServiceStarted;
        public static event Action<Context, Intent> BroadcastSent;

        /// <summary>The activity on top, as the host sets it.</summary>
        public static Activity CurrentActivity { get; set; }

        internal static void StartActivity(Context from, Intent intent)
        {
            lock (gate) StartedActivities.Enqueue(intent);
            ActivityStarted?.Invoke(from, intent);
        }

        internal static void StartService(Context from, Intent intent)
        {
            lock (gate) StartedServices.Enqueue(intent);
            ServiceStarted?.Invoke(from, intent);
        }

        internal static void SendBroadcast(Context from, Intent intent)
        {
            lock (gate) SentBroadcasts.Enqueue(intent);
            BroadcastSent?.Invoke(from, intent);
        }

        /// <summary>Delivers an intent to the receivers registered at run time whose filter holds its action.</summary>
        public static int Deliver(Context context, Intent intent)
        {
            List<KeyValuePair<BroadcastReceiver, IntentFilter>> list;
            lock (gate) list = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>(RegisteredReceivers);
            int n = 0;
            foreach (var r in list)
            {
                if (r.Value != null && r.Value.HasAction(intent.Action))
                {
                    r.Key.OnReceive(context, intent);
                    n++;
                }
            }
            return n;
        }

        internal static void Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (gate) RegisteredReceivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (gate) RegisteredReceivers.RemoveAll(p => ReferenceEquals(p.Key, receiver));
        }

        /// <summary>Writes what a phone would show on screen as one line.</summary>
        public static void Show(string kind, string text)
        {
            Console.WriteLine("[" + kind + "] " + text);
        }
    }
}
