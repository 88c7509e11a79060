// Stand-in for the Xamarin.Essentials package's Android Platform class (not the package itself): it keeps
// the activity it is given, or the one the host has on top; the application and permission results need
// nothing more here.
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static Activity activity;

        public static Activity CurrentActivity => StandInSystem.CurrentActivity ?? activity;

        public static void Init(Application application)
        {
        }

        public static void Init(Activity activity, Bundle bundle)
        {
            Platform.activity = activity;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
