/*
 * Result of an alias operation: the alias, plus the error code and sequence from the base class.
 */
namespace SelreLix.Notification.JPush.Core
{
    public class AliasOperatorCompletedEventArgs : OperatorCompletedEventArgsBase
    {
        public string Alias { get; set; }
    }
}
