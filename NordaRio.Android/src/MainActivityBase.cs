/*
 * Base activity for the Xamarin.Forms app that connects Xamarin.Essentials and the Rg popup plugin
 * to the Android activity lifecycle. Subclasses call Initialize with the saved state before either
 * library is used. Back presses go to open popups first, and permission results reach Essentials
 * before the base handler.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Content.Res;

using SelreLix.Droid;

using Rg.Plugins.Popup;

using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Internals;

namespace NordaRio.Android
{
    public abstract class MainActivityBase : FormsAppCompatActivity
    {
        public override Resources Resources => base.Resources.DisabledDisplayDpiChange();

        protected void Initialize(Bundle savedInstanceState)
        {
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Popup.Init(this, savedInstanceState);
        }

        public override void OnBackPressed()
        {
            // The popup plugin handles the press if a popup is open; otherwise it invokes
            // base.OnBackPressed as the fallback.
            if(!Popup.SendBackPressed(base.OnBackPressed))
            {
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            // Essentials gets the result first so its pending permission requests can complete.
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
