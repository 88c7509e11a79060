/*
 * Common notification shape: id, title, message text and an untyped parameters object.
 */
namespace SelreLix.Notification.JPush.Core
{
    public class NotificationInfo
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public object Parameters { get; set; }
    }
}
