using System;
using SelreLix.Core.Mvvm;

namespace SelreLix.MindBody.Core
{
    /// <summary>
    /// One value of a series at a time offset from the start of the session.
    /// </summary>
    public class DataPoint : NotifyPropertyChanged
    {
        private double _yValue;
        public double YValue
        {
            get => _yValue;
            set => SetProperty(ref _yValue, value);
        }

        private TimeSpan _timeSpan;
        public TimeSpan TimeSpan
        {
            get => _timeSpan;
            set => SetProperty(ref _timeSpan, value);
        }
    }
}
