/*
 * Holds a custom message's id, text and extra string; the constructor sets all three, and each
 * stays writable afterward.
 */
namespace SelreLix.Notification.JPush.Core
{
    public class CustomMessage
    {
        public CustomMessage(string messageId,string message,string extra)
        {
            MessageId = messageId;
            Message = message;
            Extra = extra;
        }

        public string MessageId { get; set; }

        public string Message { get; set; }

        public string Extra { get; set; }
    }
}
