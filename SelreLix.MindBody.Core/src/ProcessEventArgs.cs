/*
 * Event signatures and payloads of a process clock. A tick handler gets the position reached
 * together with the duration, a completion handler gets an optional duration, and a start handler
 * gets plain EventArgs.
 */
using System;

namespace SelreLix.MindBody.Core
{
    public delegate void ProcessPositionChangedEventHandler(object sender, ProcessPositionChangedEventArgs e);

    public delegate void ProcessCompletedEventHandler(object sender, ProcessCompletedEventArgs e);

    public delegate void ProcessStartedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// The position reached on a tick. PositionPercent is the fraction of the duration, 0 to 1,
    /// and 0 when there is no duration.
    /// </summary>
    public class ProcessPositionChangedEventArgs : EventArgs
    {
        public ProcessPositionChangedEventArgs(TimeSpan position, TimeSpan duration)
        {
            Position = position;
            Duration = duration;
        }

        public TimeSpan Position { get; }

        public TimeSpan Duration { get; }

        /// <summary>
        /// PositionPercent is not clamped: a position of 30 s in 120 s gives 0.25, and a position
        /// past the duration gives more than 1.
        /// </summary>
        public double PositionPercent => Duration > TimeSpan.Zero ? Position.TotalMilliseconds / Duration.TotalMilliseconds : 0;
    }

    public class ProcessCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// With no argument, Duration stays TimeSpan.Zero.
        /// </summary>
        public ProcessCompletedEventArgs()
        {
        }

        public ProcessCompletedEventArgs(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; }
    }
}
