// Stand-in for the Plugin.CurrentActivity package (not the package itself): keeps the activity and the
// application the app hands it; with none set, it gives the activity the stand-in system has on top.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Application Application { get; }
        void Init(Application application);
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        static readonly ICurrentActivity current = new CurrentActivityImplementation();
        public static ICurrentActivity Current => current;
    }

    sealed class CurrentActivityImplementation : ICurrentActivity
    {
        Activity activity;
        Application application;

        public Activity Activity
        {
            get => activity ?? Android.Runtime.StandInSystem.CurrentActivity;
            set => activity = value;
        }

        public Application Application => application ?? activity?.Application ?? Android.App.Application.Context as Application;

        public void Init(Application application) { this.application = application; }

        public void Init(Activity activity, Bundle bundle)
        {
            this.activity = activity;
            if (activity.Application != null) application = activity.Application;
        }
    }
}
