using System;

namespace SelreLix.MindBody.HRV.Process
{
    /// <summary>
    /// The resting baseline: heart-rate readings of the first BaseDuration are averaged into
    /// BaseHeartRate and BaseSDNN; from then on HasBaseValue is true.
    /// </summary>
    public class ReplyProcess
    {
        double _heartRateSum;
        double _sdnnSum;
        int _count;

        public TimeSpan BaseDuration { get; set; } = TimeSpan.FromMinutes(2);

        public bool HasBaseValue { get; protected set; }

        public double BaseHeartRate { get; protected set; }

        public double BaseSDNN { get; protected set; }

        /// <summary>
        /// Adds a reading taken at currentTime; the first reading at or after BaseDuration closes
        /// the baseline (it is not part of it).
        /// </summary>
        public void AddHeartRate(TimeSpan currentTime, double heartRate, double sdnn)
        {
            if (HasBaseValue)
            {
                return;
            }
            if (currentTime >= BaseDuration && _count > 0)
            {
                BaseHeartRate = _heartRateSum / _count;
                BaseSDNN = _sdnnSum / _count;
                HasBaseValue = true;
                return;
            }
            _heartRateSum += heartRate;
            _sdnnSum += sdnn;
            _count++;
        }

        public void Clear()
        {
            _heartRateSum = 0;
            _sdnnSum = 0;
            _count = 0;
            BaseHeartRate = 0;
            BaseSDNN = 0;
            HasBaseValue = false;
        }
    }
}
