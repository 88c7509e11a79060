// Stand-in for the LeakCanary for Xamarin binding (Square.LeakCanary; not the library itself): no heap is
// watched; Install gives a watcher that does nothing.
using Android.App;
using Android.Content;

namespace Square.LeakCanary
{
    public class RefWatcher : Java.Lang.Object
    {
        public void Watch(Java.Lang.Object watchedReference) { }
    }

    public static class LeakCanaryXamarin
    {
        public static bool IsInAnalyzerProcess(Context context) => false;
        public static RefWatcher Install(Application application) => new RefWatcher();
    }
}
