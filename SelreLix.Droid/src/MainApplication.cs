/*
 * An Application subclass whose handle constructor lets the Xamarin.Android runtime wrap the
 * instance Java creates.
 */
using System;
using Android.App;
using Android.Runtime;

namespace SelreLix.Droid
{
    public class MainApplication : Application
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
        {
        }
    }
}
