/*
 * Android implementation of the Core notification service, kept as one lazily created instance.
 * Initialize must run first with a Context, which every later JPush call uses. Tag and alias
 * methods forward to JPushInterface with a fixed sequence number that the result callbacks in
 * MessageReceiver read back. One-shot local notifications are scheduled through JPush; repeating
 * ones get an AlarmManager alarm and are kept as a JSON list in Preferences, whose positions serve
 * as request codes and which ResetLocalNotification replays after boot.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Icu.Util;
using Android.OS;
using Java.Lang;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace SelreLix.Notification.JPush.Droid
{
    public class NotificationService : Core.NotificationServiceBase
    {
        private static NotificationService _instance;

        public static NotificationService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NotificationService();
                }

                return _instance;
            }
        }

        private Context _context;

        private string LocalNotificationCollection
        {
            // The repeating local notifications, stored as one JSON string in app preferences,
            // empty string when absent.
            get => Preferences.Get(nameof(LocalNotificationCollection), string.Empty);
            set => Preferences.Set(nameof(LocalNotificationCollection), value);
        }

        /// <summary>
        /// Receiver class targeted by alarms created in AddLocalNotification;
        /// ResetLocalNotification takes its target type as an argument instead.
        /// </summary>
        public Type AlarmReceiverType { get; set; }

        private NotificationService()
        {
        }

        public override bool Initialize(object para = null)
        {
            // Any other argument, including null, throws; the stored context is what every
            // JPushInterface call below uses.
            if (para is Context context)
            {
                _context = context;
                CN.Jpush.Android.Api.JPushInterface.Init(_context);
                return true;
            }
            else
            {
                throw new ArgumentNullException("para type must be Android.Content.Context");
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per operation, 1 to 3 for alias, 4 to 8 for tags and 9 for
        /// tag check, so each result can be matched to its request.
        /// </summary>
        public override void AddTags(List<string> tags)
        {
            CN.Jpush.Android.Api.JPushInterface.AddTags(_context, 5, tags);
        }

        public override void CleanTags()
        {
            CN.Jpush.Android.Api.JPushInterface.CleanTags(_context, 8);
        }

        public override void DeleteTags(List<string> tags)
        {
            CN.Jpush.Android.Api.JPushInterface.DeleteTags(_context, 6, tags);
        }

        public override void SetTags(List<string> tags)
        {
            CN.Jpush.Android.Api.JPushInterface.SetTags(_context, 4, tags);
        }

        public override void RequestPermission()
        {
            CN.Jpush.Android.Api.JPushInterface.RequestPermission(_context);
        }

        public override bool IsNotificationEnabled()
        {
            // Convert.ToBoolean turns a numeric result into true for any nonzero value.
            return Convert.ToBoolean(CN.Jpush.Android.Api.JPushInterface.IsNotificationEnabled(_context));
        }

        public override void OpenSettingsForNotication()
        {
            CN.Jpush.Android.Api.JPushInterface.GoToAppNotificationSettings(_context);
        }

        public override void GetAllTags()
        {
            CN.Jpush.Android.Api.JPushInterface.GetAllTags(_context, 7);
        }

        public override void CheckTagState(string tag)
        {
            CN.Jpush.Android.Api.JPushInterface.CheckTagBindState(_context, 9, tag);
        }

        public override void SetAlias(string alias)
        {
            CN.Jpush.Android.Api.JPushInterface.SetAlias(_context, 1, alias);
        }

        public override void DeleteAlias()
        {
            CN.Jpush.Android.Api.JPushInterface.DeleteAlias(_context, 2);
        }

        public override void GetAlias()
        {
            CN.Jpush.Android.Api.JPushInterface.GetAlias(_context, 3);
        }

        public override void AddLocalNotification(Core.LocalNotificationInfo localNotificationInfo)
        {
            if (!localNotificationInfo.Repeat)
            {
                var time = localNotificationInfo.Time;
                // The id is the broadcast time in milliseconds, truncated to whole seconds.
                var notificationId = ConvertDateTimeToMilliseconds(time);
                var jpushlocalNotification = new CN.Jpush.Android.Data.JPushLocalNotification()
                {
                    NotificationId = notificationId,
                    Title = localNotificationInfo.Title,
                    Content = localNotificationInfo.Message,
                    Extras = localNotificationInfo.Parameters.ToString(),
                };
                jpushlocalNotification.SetBroadcastTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
                CN.Jpush.Android.Api.JPushInterface.AddLocalNotification(_context, jpushlocalNotification);
            }
            else
            {
                var collection = JsonConvert.DeserializeObject<List<Core.LocalNotificationInfo>>(LocalNotificationCollection);
                // If deserialization gives null, a new list is started.
                if (collection == null)
                {
                    collection = new List<Core.LocalNotificationInfo>();
                }

                // The alarm is set before the item is added, so the current count is the item's
                // future index, and a past Time moved forward by SetRepeatAlarm is what gets
                // saved.
                SetRepeatAlarm(_context, localNotificationInfo, AlarmReceiverType, NotificationReceiver.AlarmActionName, collection.Count);
                collection.Add(localNotificationInfo);
                LocalNotificationCollection = JsonConvert.SerializeObject(collection);
            }
        }

        private void SetRepeatAlarm(Context context, Core.LocalNotificationInfo localNotificationInfo, Type alarmReceiverType, string actionName, int requestCode)
        {
            Intent alertIntent = new Intent(context, alarmReceiverType);
            alertIntent.SetPackage(context.PackageName);
            alertIntent.SetAction(actionName);
            // The extra is serialized before the Time adjustment below, so it carries the caller's
            // time; OnAlarmReceived replaces it with now.
            alertIntent.PutExtra("LocalNotificationInfo", JsonConvert.SerializeObject(localNotificationInfo));
            // The request code is the item's place in the stored list, so each repeating item
            // keeps its own pending intent and alarm.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, requestCode, alertIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
            Android.Icu.Util.Calendar calendar = Android.Icu.Util.Calendar.Instance;
            calendar.TimeInMillis = JavaSystem.CurrentTimeMillis();
            var now = DateTime.Now;
            if (localNotificationInfo.Time < now)
            {
                // A start time in the past is moved forward by the leftover interval. Example:
                // start 10:00, now 10:25, interval 60 min gives 35 min left, so the time becomes
                // 11:00. A zero interval makes this NaN.
                var diff = now.Subtract(localNotificationInfo.Time).TotalMilliseconds % localNotificationInfo.RepeatInterval.TotalMilliseconds;
                // A gap that is an exact multiple of the interval gives 0 and leaves the past time
                // unchanged.
                if (diff > 0)
                {
                    localNotificationInfo.Time = now.AddMilliseconds(localNotificationInfo.RepeatInterval.TotalMilliseconds - diff);
                }
            }
            // Date, hour and minute from the adjusted time are applied; seconds are kept from
            // now.
            calendar.Set(localNotificationInfo.Time.Year, localNotificationInfo.Time.Month - 1, localNotificationInfo.Time.Day);
            calendar.Set(CalendarField.HourOfDay, localNotificationInfo.Time.Hour);
            calendar.Set(CalendarField.Minute, localNotificationInfo.Time.Minute);
            AlarmManager manager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // The repeat interval is passed as whole milliseconds.
            manager.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, (long)localNotificationInfo.RepeatInterval.TotalMilliseconds, pendingIntent);
        }

        public void ResetLocalNotification(Context context, Type alarmReceiverType, string actionName)
        {
            var collection = JsonConvert.DeserializeObject<List<Core.LocalNotificationInfo>>(LocalNotificationCollection);
            if (collection == null)
            {
                return;
            }

            foreach (var item in collection)
            {
                // The index in the stored list matches the request code given in
                // AddLocalNotification; times moved forward here are not written back to
                // preferences.
                SetRepeatAlarm(context, item, alarmReceiverType, actionName, collection.IndexOf(item));
            }
        }

        public static long ConvertDateTimeToMilliseconds(DateTime time)
        {
            // 621355968000000000 is the tick count at the Unix epoch; dividing the local-time
            // difference by 10,000,000 keeps whole seconds, then scales to milliseconds, e.g.
            // 12,345,678,901 ticks past it gives 1234 s and 1,234,000 ms.
            var dt = (long)TimeSpan.FromSeconds((time.ToLocalTime().Ticks - 621355968000000000) / 10000000L).TotalMilliseconds;

            return dt;
        }

        public static void CreateNotificationChannel(Context context, string channelId, string channelName)
        {
            // Notification channels exist only from API level 26, so older versions return without
            // doing anything.
            if ((int)Build.VERSION.SdkInt < 26)
            {
                return;
            }

            NotificationChannel channel = new NotificationChannel(channelId, channelName, NotificationImportance.Default);
            var manager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            manager.CreateNotificationChannel(channel);
        }

        public void Clear()
        {
            // Clears both latest-notification fields held by the base class.
            _latestReceivedNotification = null;
            _latestOpenedNotification = null;
        }
    }
}
