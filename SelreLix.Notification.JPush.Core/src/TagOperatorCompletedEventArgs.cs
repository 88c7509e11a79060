/*
 * Result of a tag operation, carrying the list of tags involved.
 */
using System.Collections.Generic;

namespace SelreLix.Notification.JPush.Core
{
    public class TagOperatorCompletedEventArgs : OperatorCompletedEventArgsBase
    {
        public List<string> Tags { get; set; }
    }
}
