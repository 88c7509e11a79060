/*
 * Shows a toast on the application context. Long and Short differ only in how long the toast is
 * displayed.
 */
using Android.Widget;

using SelreLix.Core.Services;

namespace SelreLix.Droid.Services
{
    public class NotifyService : INotifyService
    {
        #region INotifyService 멤버
        public void Long(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Long).Show();
        }

        public void Short(string message)
        {
            Toast.MakeText(Android.App.Application.Context, message, ToastLength.Short).Show();
        }
        #endregion
    }
}
