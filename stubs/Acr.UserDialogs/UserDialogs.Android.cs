// Stand-in for the Acr.UserDialogs package (not the package itself): the Android start-up call; the
// dialogs here write to standard output, so the activity is only kept.
using Android.App;

namespace Acr.UserDialogs
{
    public static partial class UserDialogs
    {
        public static Activity Activity { get; private set; }

        public static void Init(Activity activity)
        {
            Activity = activity;
        }
    }
}
