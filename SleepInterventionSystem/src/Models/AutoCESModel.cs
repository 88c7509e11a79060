/*
 * Holds chart state for a timed session: two observable DataPoint series, the latest LFn and
 * LFDivideHF readings, a NervousStatus, and a time axis anchored at today's midnight. The
 * constructor fixes OriginalTime and MinTime, then calls UpdateMaxTime for a default one-hour
 * span. UpdateMaxTime can be called again to stretch or shrink the axis. Clear resets the scalar
 * readings at once but empties the series later on the main thread.
 */
using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Enums;
using System;
using System.Collections.ObjectModel;

namespace SleepInterventionSystem.Models
{
    public class AutoCESModel : NotifyPropertyChanged, IMindBodyModel
    {
        #region 属性变更
        /// <summary>
        /// Midnight of the day the model was built; MaxTime and MinTime are offsets from it.
        /// </summary>
        public DateTime OriginalTime { get; }
        public DateTime MinTime { get; }

        DateTime _maxTime;
        public DateTime MaxTime
        {
            get => _maxTime;
            set => SetProperty(ref _maxTime, value);
        }

        double _interval;
        public double Interval
        {
            get => _interval;
            set => SetProperty(ref _interval, value);
        }

        public ObservableCollection<DataPoint> LFnCollection { get; } = new ObservableCollection<DataPoint>();
        public ObservableCollection<DataPoint> LFnAvgCollection { get; } = new ObservableCollection<DataPoint>();

        float _lfn;
        public float LFn
        {
            get => _lfn;
            set => SetProperty(ref _lfn, value);
        }

        float _lfDivideHF;
        public float LFDivideHF
        {
            get => _lfDivideHF;
            set => SetProperty(ref _lfDivideHF, value);
        }

        NervousStatus _status;
        public NervousStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }
        #endregion

        public bool IsStarted { get; private set; }

        public AutoCESModel()
        {
            OriginalTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            MinTime = OriginalTime.AddMinutes(1);

            UpdateMaxTime(TimeSpan.FromHours(1));
        }

        public void UpdateMaxTime(TimeSpan trainingTime)
        {
            MaxTime = OriginalTime.AddSeconds(trainingTime.TotalSeconds);
            // Splits the span into five steps; for example, one hour gives 60 / 5 = 12 minutes per
            // step.
            Interval = trainingTime.TotalMinutes / 5;
        }

        public void Clear()
        {
            LFn = -1;
            LFDivideHF = 0;
            Status = NervousStatus.Balance;
            // The series are emptied through the main-thread dispatcher, so they may still hold
            // points briefly after Clear returns.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                LFnCollection.Clear();
                LFnAvgCollection.Clear();
            });
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
