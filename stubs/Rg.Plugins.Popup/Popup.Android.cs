// Stand-in for the Rg.Plugins.Popup package's Android part (not the package itself): Popup.Init, which on a
// phone hooks the popup layer into the activity. Here no screen is drawn, so there is nothing to hook: the
// popups are kept by PopupNavigation alone.
using Android.Content;
using Android.OS;

namespace Rg.Plugins.Popup
{
    public static partial class Popup
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}
