// Stand-in for the Bugly crash-report agent binding (Com.Chteam.Agent; not the SDK itself): nothing is
// sent anywhere; a reported exception is written as one line to stderr and kept for the host to see.
using System.Collections.Generic;
using Android.Content;

namespace Com.Chteam.Agent
{
    public class BuglyAgentHelper : Java.Lang.Object
    {
        static readonly List<Java.Lang.Throwable> reported = new List<Java.Lang.Throwable>();

        public static bool IsInitialized { get; private set; }
        public static string AppId { get; private set; }

        /// <summary>Exceptions reported since start.</summary>
        public static IReadOnlyList<Java.Lang.Throwable> Reported { get { lock (reported) return reported.ToArray(); } }

        public static void Init(Context context, string appId, bool isDebug)
        {
            AppId = appId;
            IsInitialized = true;
        }

        public static void PostCatchedException(Java.Lang.Throwable thr)
        {
            lock (reported) reported.Add(thr);
            System.Console.Error.WriteLine("Bugly: " + thr?.Message);
        }
    }
}
