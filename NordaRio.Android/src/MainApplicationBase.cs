/*
 * Android Application base that initializes Xamarin.Essentials with the application when a
 * subclass calls Initialize.
 */
using Android.App;
using Android.Runtime;

using Xamarin.Essentials;

namespace NordaRio.Android
{
    public class MainApplicationBase : Application
    {
        /// <summary>
        /// Android needs this JNI constructor to create the managed instance.
        /// </summary>
        public MainApplicationBase(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected virtual void Initialize()
        {
            Platform.Init(this);
        }
    }
}
