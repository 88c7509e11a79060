/*
 * Result of a tag-state check: the checked tag and its boolean outcome.
 */
namespace SelreLix.Notification.JPush.Core
{
    public class CheckTagOperatorCompletedEventArgs : OperatorCompletedEventArgsBase
    {
        public bool TagCheckStateResult { get; set; }

        public string CheckTag { get; set; }
    }
}
