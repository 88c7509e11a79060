using System;
using System.ComponentModel;
using System.Threading;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// Ticks on a timer thread. Each tick adds Interval to Position, so positions are whole
    /// multiples of the interval from the start position; the last tick stops at Duration, marks
    /// the process completed, raises PositionChanged and then ProcessCompleted. A view binds its
    /// Position (PropertyChanged).
    /// </summary>
    public class DefaultProcessController : IProcessController, INotifyPropertyChanged
    {
        private readonly object _locker = new object();
        private Timer _timer;
        // Counts starts and stops, so a tick already queued by a stopped timer does nothing.
        private int _generation;

        public DefaultProcessController(int interval, TimeSpan duration = default)
        {
            Interval = interval;
            Duration = duration;
        }

        public int Interval { get; set; }

        public TimeSpan Duration { get; set; }

        private TimeSpan _position;

        public TimeSpan Position
        {
            get => _position;
            private set
            {
                _position = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Position)));
            }
        }

        public DateTime StartTime { get; private set; }

        public bool IsStarted { get; private set; }

        public bool IsCompleted { get; private set; }

        public event ProcessPositionChangedEventHandler PositionChanged;

        public event ProcessCompletedEventHandler ProcessCompleted;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts from the current position; StartTime is now less that position.
        /// </summary>
        public void Start()
        {
            Start(DateTime.Now.Subtract(Position), Duration, Position);
        }

        /// <summary>
        /// Starts (or resumes) a process that began at startTime and has reached position.
        /// </summary>
        public void Start(DateTime startTime, TimeSpan duration, TimeSpan position)
        {
            lock (_locker)
            {
                StopTimer();
                StartTime = startTime;
                Duration = duration;
                Position = position;
                IsCompleted = false;
                IsStarted = true;
                var generation = ++_generation;
                _timer = new Timer(_ => Tick(generation), null, Interval, Interval);
            }
        }

        public void Stop()
        {
            lock (_locker)
            {
                StopTimer();
                IsStarted = false;
            }
        }

        public void Reset()
        {
            lock (_locker)
            {
                StopTimer();
                IsStarted = false;
                IsCompleted = false;
                Position = TimeSpan.Zero;
            }
        }

        private void StopTimer()
        {
            _generation++;
            _timer?.Dispose();
            _timer = null;
        }

        private void Tick(int generation)
        {
            TimeSpan position;
            TimeSpan duration;
            bool completed = false;
            lock (_locker)
            {
                if (generation != _generation || !IsStarted)
                {
                    return;
                }
                position = Position.Add(TimeSpan.FromMilliseconds(Interval));
                duration = Duration;
                if (duration > TimeSpan.Zero && position >= duration)
                {
                    position = duration;
                    completed = true;
                    IsCompleted = true;
                    IsStarted = false;
                    StopTimer();
                }
                Position = position;
            }
            PositionChanged?.Invoke(this, new ProcessPositionChangedEventArgs(position, duration));
            if (completed)
            {
                ProcessCompleted?.Invoke(this, new ProcessCompletedEventArgs(duration));
            }
        }
    }
}
