/*
 * Handles the broadcasts behind repeating local notifications. The alarm action shows one
 * immediate notification from the stored item, and boot completion re-registers every stored
 * repeating alarm; other actions are ignored.
 */
using System;
using Android.Content;
using Newtonsoft.Json;

namespace SelreLix.Notification.JPush.Droid
{
    public abstract class NotificationReceiver : BroadcastReceiver
    {
        internal const string AlarmActionName = "com.hc.android.intent.ALARM";
        public static Type ReceiverType { get; set; }

        public NotificationReceiver()
        {
            // Records the concrete subclass type, which OnBootCompleted passes on as the alarm
            // target.
            ReceiverType = GetType();
        }

        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == AlarmActionName)
            {
                OnAlarmReceived(context, intent);
                return;
            }

            if (intent.Action == Intent.ActionBootCompleted)
            {
                OnBootCompleted(context, intent);
            }
        }

        protected virtual void OnAlarmReceived(Context context, Intent intent)
        {
            var notificationInfo = JsonConvert.DeserializeObject<Core.LocalNotificationInfo>(intent.Extras.GetString("LocalNotificationInfo"));
            // Repeat false sends AddLocalNotification down its one-shot path, so the item is not
            // stored again; Time set to now makes it show at once.
            notificationInfo.Repeat = false;
            notificationInfo.Time = DateTime.Now;
            NotificationService.Instance.AddLocalNotification(notificationInfo);
        }

        protected virtual void OnBootCompleted(Context context, Intent intent)
        {
            // Alarms set through AlarmManager do not survive a reboot, so the stored list is
            // replayed.
            NotificationService.Instance.ResetLocalNotification(context, ReceiverType, AlarmActionName);
        }
    }
}
