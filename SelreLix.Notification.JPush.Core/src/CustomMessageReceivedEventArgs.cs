/*
 * Event data carrying one CustomMessage, which NotificationServiceBase.OnCustomMessageReceived
 * builds from the message it is given.
 */
using System;

namespace SelreLix.Notification.JPush.Core
{
    public class CustomMessageReceivedEventArgs : EventArgs
    {
        public CustomMessage CustomMessage { get; set; }

        public CustomMessageReceivedEventArgs(CustomMessage customMessage)
        {
            CustomMessage = customMessage;
        }
    }
}
