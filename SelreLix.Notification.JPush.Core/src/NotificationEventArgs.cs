/*
 * Event data wrapping the NotificationInfo that was received or opened.
 */
using System;

namespace SelreLix.Notification.JPush.Core
{
    public class NotificationEventArgs : EventArgs
    {
        public NotificationInfo NotificationInfo { get; set; }
    }
}
