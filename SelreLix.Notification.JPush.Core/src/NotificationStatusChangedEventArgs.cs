/*
 * Event data reporting whether notifications are now on, built by OnNotificationStatusChanged from
 * its flag.
 */
using System;

namespace SelreLix.Notification.JPush.Core
{
    public class NotificationStatusChangedEventArgs : EventArgs
    {
        public bool IsOn { get; set; }

        public NotificationStatusChangedEventArgs(bool isOn)
        {
            IsOn = isOn;
        }
    }
}
