using System;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// Raised when a series got a new value; CurrentTime is the session position of that value.
    /// </summary>
    public class DataUpdatedEventArgs : EventArgs
    {
        public DataUpdatedEventArgs(TimeSpan currentTime)
        {
            CurrentTime = currentTime;
        }

        public TimeSpan CurrentTime { get; }
    }
}
