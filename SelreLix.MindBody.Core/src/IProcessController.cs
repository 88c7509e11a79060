using System;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// A clock for a timed session: from Start it moves Position on by Interval milliseconds per
    /// tick, raising PositionChanged, until Position reaches Duration and ProcessCompleted is raised.
    /// </summary>
    public interface IProcessController
    {
        /// <summary>
        /// Tick length in milliseconds.
        /// </summary>
        int Interval { get; set; }

        /// <summary>
        /// Zero or less means the process never completes by itself.
        /// </summary>
        TimeSpan Duration { get; set; }

        TimeSpan Position { get; }

        DateTime StartTime { get; }

        bool IsStarted { get; }

        bool IsCompleted { get; }

        void Start();

        void Start(DateTime startTime, TimeSpan duration, TimeSpan position);

        void Stop();

        void Reset();

        event ProcessPositionChangedEventHandler PositionChanged;

        event ProcessCompletedEventHandler ProcessCompleted;
    }
}
