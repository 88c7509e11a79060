/*
 * Shared base for operation results: the ErrorCode returned and the Sequence that produced it.
 */
using System;

namespace SelreLix.Notification.JPush.Core
{
    public abstract class OperatorCompletedEventArgsBase : EventArgs
    {
        public ErrorCode ErrorCode { get; set; }

        public Sequence Sequence { get; set; }
    }
}
