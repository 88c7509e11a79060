using Android.App;
using Android.Content;
using SelreLix.Notification.JPush.Droid;

namespace SleepInterventionSystem.Droid
{
    /// <summary>
    /// 自定义极光通知接收器。
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    [IntentFilter(new string[] { "android.intent.action.BOOT_COMPLETED", "com.hc.android.intent.ALARM" }
    , Categories = new string[] { "com.hc.sleepintervention" })]
    public class MyNotificationReceiver : NotificationReceiver
    {
    }
}
