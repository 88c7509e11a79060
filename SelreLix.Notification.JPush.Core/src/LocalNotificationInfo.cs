/*
 * A NotificationInfo scheduled for a given time, optionally repeating at an interval.
 */
using System;

namespace SelreLix.Notification.JPush.Core
{
    public class LocalNotificationInfo : NotificationInfo
    {
        public bool Repeat { get; set; }

        public DateTime Time { get; set; }

        public TimeSpan RepeatInterval { get; set; }
    }
}
