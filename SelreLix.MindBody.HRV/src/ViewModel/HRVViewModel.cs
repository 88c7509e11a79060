/*
 * Beats and breathing samples feed two separate pipelines that share only InnerModel and the
 * sample counters. Beats go through a range filter, a rolling history window and a per-reading
 * batch. Breathing samples go through a peak and trough tracker that closes one breath at a time.
 * Within a reading, the heart-rate event fires before the HRV event, and ReplyProcess is fed last.
 * Clear resets both pipelines and the baseline together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core;
using SelreLix.MindBody.HRV.Model;
using SelreLix.MindBody.HRV.Process;

namespace SelreLix.MindBody.HRV.ViewModel
{
    /// <summary>
    /// Turns heart beats (HeartBeatData) into heart-rate and HRV readings and breathing-wave
    /// samples (BreathingData) into per-breath readings. Every n accepted beats make one reading:
    /// HeartRate and HeartRateCycle from those n beats, SDNN and LF/HF from the beats of the last
    /// HRVWindow; HeartRateDataUpdated then HRVDataUpdated are raised, and the reading goes to
    /// ReplyProcess for the baseline. Times are the data's own: the sum of the beat intervals, and
    /// the breathing sample count over BreathingSampleRate.
    /// </summary>
    public class HRVViewModel : DefaultMindBodyViewModelBase<HRVModel>
    {
        /// <summary>
        /// When false, AddDataInner refuses breathing samples by returning false.
        /// </summary>
        protected bool _isBreathingValid;
        /// <summary>
        /// _n is both the number of beats per reading and the number of breath amplitudes kept for
        /// their standard deviation.
        /// </summary>
        protected int _n;

        /// <summary>
        /// _beatTimes and _intervals are parallel lists that are pruned together, so index k always
        /// pairs a beat time with its interval.
        /// </summary>
        readonly List<double> _beatTimes = new List<double>();
        readonly List<double> _intervals = new List<double>();
        readonly List<double> _readingIntervals = new List<double>();
        /// <summary>
        /// _elapsedMilliseconds is data time: the sum of the accepted intervals only.
        /// </summary>
        double _elapsedMilliseconds;

        readonly List<double> _amplitudes = new List<double>();
        double _prevAmplitudeSD;
        /// <summary>
        /// Starts at -1 so that the first breathing sample gets index 0.
        /// </summary>
        long _sampleIndex = -1;
        bool _rising = true;
        bool _hasTrough;
        bool _hasPeak;
        /// <summary>
        /// _extremeValue is the running maximum while rising and the running minimum while falling,
        /// and _extremeIndex is where that value was seen.
        /// </summary>
        double _extremeValue;
        long _extremeIndex;
        double _troughValue;
        long _troughIndex;
        double _peakValue;
        long _peakIndex;

        public HRVViewModel(IProcessController processController, bool isBreathingValid = true, int n = 10)
            : base(processController)
        {
            _isBreathingValid = isBreathingValid;
            // An n below 1 becomes 1, so every beat makes a reading.
            _n = n < 1 ? 1 : n;
            ReplyProcess = new ReplyProcess();
        }

        public ReplyProcess ReplyProcess { get; protected set; }

        /// <summary>
        /// Length of the beat history used for SDNN and LF/HF.
        /// </summary>
        static readonly TimeSpan HRVWindow = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Accepted beat intervals (ms); others are dropped as artefacts.
        /// </summary>
        const int MinInterval = 250;
        const int MaxInterval = 2500;

        /// <summary>
        /// Samples per second of the breathing wave.
        /// </summary>
        const double BreathingSampleRate = 5;

        /// <summary>
        /// How far the wave must turn back before a peak or trough counts.
        /// </summary>
        const double BreathingHysteresis = 1;

        public event EventHandler<DataUpdatedEventArgs> HeartRateDataUpdated;

        public event EventHandler<DataUpdatedEventArgs> HRVDataUpdated;

        public event EventHandler<DataUpdatedEventArgs> BreathingDataUpdated;

        protected override bool AddDataInner(IDecodeData data)
        {
            if (data is HeartBeatData beat)
            {
                return AddHeartBeat(beat.Interval);
            }
            if (data is BreathingData breathing && _isBreathingValid)
            {
                AddBreathing(breathing.Value);
                return true;
            }
            // Returns false for other data types, and for breathing samples when breathing is
            // disabled.
            return false;
        }

        protected bool AddHeartBeat(int interval)
        {
            if (interval < MinInterval || interval > MaxInterval)
            {
                // A rejected beat does not advance the data time and is left out of every list.
                return false;
            }
            _elapsedMilliseconds += interval;
            _beatTimes.Add(_elapsedMilliseconds);
            _intervals.Add(interval);
            _readingIntervals.Add(interval);
            // Pruning example: at 130000 ms, beats timed before 10000 ms leave the 120000 ms
            // window.
            while (_beatTimes.Count > 0 && _beatTimes[0] < _elapsedMilliseconds - HRVWindow.TotalMilliseconds)
            {
                _beatTimes.RemoveAt(0);
                _intervals.RemoveAt(0);
            }
            // With n = 10, the first nine accepted beats only accumulate, and the tenth produces a
            // reading.
            if (_readingIntervals.Count < _n)
            {
                return true;
            }

            var currentTime = TimeSpan.FromMilliseconds(_elapsedMilliseconds);
            var average = _readingIntervals.Average();
            _readingIntervals.Clear();
            InnerModel.HeartRateCycle = (int)Math.Round(average);
            // Example: a mean interval of 800 ms gives 75 bpm.
            InnerModel.HeartRate = 60000 / average;
            HeartRateDataUpdated?.Invoke(this, new DataUpdatedEventArgs(currentTime));

            InnerModel.SDNN = HRVCalculator.SDNN(_intervals);
            // LFDivideHF stays NaN until the window spans at least 60 s of beats.
            InnerModel.LFDivideHF = HRVCalculator.LFDivideHF(_beatTimes, _intervals);
            HRVDataUpdated?.Invoke(this, new DataUpdatedEventArgs(currentTime));

            // Once the baseline is closed, ReplyProcess ignores further readings.
            ReplyProcess.AddHeartRate(currentTime, InnerModel.HeartRate, InnerModel.SDNN);
            return true;
        }

        /// <summary>
        /// Follows the wave from trough to peak (inhalation) to trough (exhalation); each closed
        /// breath makes one reading.
        /// </summary>
        protected void AddBreathing(double value)
        {
            _sampleIndex++;
            // The first sample only seeds the extreme, since there is nothing yet to compare it
            // with.
            if (_sampleIndex == 0)
            {
                _extremeValue = value;
                _extremeIndex = 0;
                return;
            }
            if (_rising)
            {
                if (value > _extremeValue)
                {
                    _extremeValue = value;
                    _extremeIndex = _sampleIndex;
                }
                else if (_extremeValue - value >= BreathingHysteresis)
                {
                    _peakValue = _extremeValue;
                    _peakIndex = _extremeIndex;
                    // A peak reached before any trough (the wave starting mid-inhalation) is not
                    // counted, so the first breath always runs trough, peak, trough.
                    _hasPeak = _hasTrough;
                    _rising = false;
                    _extremeValue = value;
                    _extremeIndex = _sampleIndex;
                }
            }
            else
            {
                if (value < _extremeValue)
                {
                    _extremeValue = value;
                    _extremeIndex = _sampleIndex;
                }
                else if (value - _extremeValue >= BreathingHysteresis)
                {
                    if (_hasTrough && _hasPeak)
                    {
                        // Example at 5 samples/s: with the trough at sample 10, the peak at 20 and
                        // the new trough at 35, inhalation is 2 s and the IE rate is 10/15, about
                        // 0.67.
                        OnBreath(_peakIndex - _troughIndex, _extremeIndex - _peakIndex, _peakValue - _troughValue);
                    }
                    _troughValue = _extremeValue;
                    _troughIndex = _extremeIndex;
                    _hasTrough = true;
                    // Clearing _hasPeak means the next breath needs a fresh peak after this
                    // trough.
                    _hasPeak = false;
                    _rising = true;
                    _extremeValue = value;
                    _extremeIndex = _sampleIndex;
                }
            }
        }

        protected void OnBreath(long inhalationSamples, long exhalationSamples, double amplitude)
        {
            _amplitudes.Add(amplitude);
            if (_amplitudes.Count > _n)
            {
                _amplitudes.RemoveAt(0);
            }
            var sd = HRVCalculator.SDNN(_amplitudes);
            InnerModel.Breathing = amplitude;
            // Example: an SD that moves from 2 to 2.5 gives 25. The result is 0 for the first two
            // breaths, because the SD of fewer than two amplitudes is 0.
            InnerModel.BreathingSDDifferent = _prevAmplitudeSD == 0 ? 0 : (sd - _prevAmplitudeSD) * 100 / _prevAmplitudeSD;
            _prevAmplitudeSD = sd;
            InnerModel.InhalationTime = inhalationSamples / BreathingSampleRate;
            InnerModel.IERate = exhalationSamples > 0 ? (double)inhalationSamples / exhalationSamples : 0;
            // Breath time is the sample index over the rate, so sample 50 is reported at 10 s.
            BreathingDataUpdated?.Invoke(this, new DataUpdatedEventArgs(TimeSpan.FromSeconds(_sampleIndex / BreathingSampleRate)));
        }

        public override void Clear()
        {
            base.Clear();
            _beatTimes.Clear();
            _intervals.Clear();
            _readingIntervals.Clear();
            _elapsedMilliseconds = 0;
            _amplitudes.Clear();
            _prevAmplitudeSD = 0;
            // The extreme values need no reset, because setting the index back to -1 makes the
            // next sample reseed them.
            _sampleIndex = -1;
            _rising = true;
            _hasTrough = false;
            _hasPeak = false;
            ReplyProcess.Clear();
        }
    }
}
