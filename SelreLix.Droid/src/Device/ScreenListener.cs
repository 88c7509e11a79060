/*
 * Exposes screen lock and unlock as .NET events. The constructor creates a receiver bound to this
 * instance, and Register subscribes it on the given context to screen-off, screen-on and
 * user-present broadcasts. The receiver then calls OnScreenUnlock or OnScreenLocked, which raise
 * the matching event with no data.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

using SelreLix.Xamarin.Device;

namespace SelreLix.Droid.Device
{
    /// <summary>
    /// 잠금화면 호출 감지 샘플코드
    /// </summary>
    public class ScreenListener
    {
        private readonly Context mContext;
        private ScreenBroadcastReceiver receiver = null;

        public event EventHandler ScreenUnlock;
        public event EventHandler ScreenLocked;

        public void OnScreenUnlock()
        {
            ScreenUnlock?.Invoke(this, new EventArgs());
        }

        public void OnScreenLocked()
        {
            ScreenLocked?.Invoke(this, new EventArgs());
        }

        public ScreenListener(Context context)
        {
            mContext = context;
            receiver = new ScreenBroadcastReceiver(this);
        }

        /**
         * 注册
         *
         */
        public void Register()
        {
            if(receiver != null)
            {
                IntentFilter filter = new IntentFilter();
                filter.AddAction(Intent.ActionScreenOff);
                filter.AddAction(Intent.ActionScreenOn);
                filter.AddAction(Intent.ActionUserPresent);
                mContext.RegisterReceiver(receiver, filter);
            }
        }

        /**
         * 反注册
         *
         */
        public void Unregister()
        {
            // Call this only after Register, because Android throws when asked to unregister a
            // receiver that is not registered.
            if(receiver != null)
                mContext.UnregisterReceiver(receiver);
        }
    }
}
