/*
 * Turns screen broadcasts into ScreenListener calls. User-present means unlocked, and screen-off
 * means locked. Screen-on means unlocked only on KitKat and earlier, and only when no keyguard is
 * showing. ScreenListener registers this receiver for exactly these three actions and is the
 * listener it calls back.
 */
using Android.Content;
using Android.OS;
using Android.App;

namespace SelreLix.Droid.Device
{
    internal class ScreenBroadcastReceiver : BroadcastReceiver
    {
        public ScreenListener mScreenListener = null;

        public ScreenBroadcastReceiver(ScreenListener listener)
        {
            mScreenListener = listener;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // A null intent and any other action are ignored. On releases after KitKat, screen-on
            // raises nothing, and unlock comes only from user-present.
            if(intent != null)
            {
                string action = intent.Action;
                if(action == Intent.ActionUserPresent)
                {
                    mScreenListener.OnScreenUnlock();
                }
                else if(action == Intent.ActionScreenOff)
                {
                    mScreenListener.OnScreenLocked();
                }
                else if(action == Intent.ActionScreenOn)
                {
                    // Android 4.4以上, 锁屏的时候会调用 ACTION_SCREEN_ON
                    // 但是因为Android锁屏的时候也会调用 ACTION_SCREEN_ON, 锁屏状态下解锁的时候会调用 ACTION_USER_PRESENT
                    //  ACTION_SCREEN_ON应该不允许断定用户已解锁
                    // 但是因为Android锁屏的时候也会调用 ACTION_SCREEN_ON, 锁屏状态下解锁的时候会调用 ACTION_USER_PRESENT, 所以要判断如果按下了Home键而又再调出来就认为解了锁
                    if(Build.VERSION.SdkInt <= BuildVersionCodes.Kitkat)
                    {
                        KeyguardManager mKeyguardManager = (KeyguardManager)context.GetSystemService(Context.KeyguardService);
                        // Raises unlock when the keyguard is not showing, or when no keyguard
                        // manager is available.
                        if(mKeyguardManager == null || !mKeyguardManager.InKeyguardRestrictedInputMode())
                        {
                            mScreenListener.OnScreenUnlock();
                        }

                    }
                }
            }
        }
    }
}
