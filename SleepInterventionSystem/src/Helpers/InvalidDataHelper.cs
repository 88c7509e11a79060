/*
 * Raises ReceiveInvalidData when a monitor keeps reporting the same heart rate and breathing
 * values, not both zero, for two minutes as measured by the TimeSpan stamps that callers pass in.
 * A single lazily created instance holds the last reading and the time it changed, and Start
 * clears both.
 */
using BRARENEX.Device.Mattress.Data;
using System;

namespace SleepInterventionSystem.Helpers
{
    public class InvalidDataHelper
    {
        #region single pattern code
        private static InvalidDataHelper _instance;
        public static InvalidDataHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InvalidDataHelper();
                }
                return _instance;
            }
        }

        private DecodeADData _decodeData;
        private TimeSpan _lastTimeReceivedData;
        private readonly TimeSpan _reconnectTime = TimeSpan.FromMinutes(2);
        private InvalidDataHelper()
        {
            _lastTimeReceivedData = TimeSpan.Zero;
        }
        #endregion

        public event EventHandler ReceiveInvalidData;

        public void Start()
        {
            _lastTimeReceivedData = TimeSpan.Zero;
            _decodeData = null;
        }

        public void AddData(TimeSpan time, DecodeADData decodeData)
        {
            if (decodeData == null) return;

            // A first reading, an all-zero reading or a changed value becomes the new baseline and
            // restarts the window; only an unchanged reading that is not all zero checks the
            // elapsed time.
            if (_decodeData == null || (decodeData.HeartRate == 0 && decodeData.Breathing == 0) || (_decodeData.HeartRate != decodeData.HeartRate || _decodeData.Breathing != decodeData.Breathing))
            {
                _decodeData = decodeData;
                _lastTimeReceivedData = time;
            }
            else
            {
                CheckData(time);
            }
        }

        public void CheckData(TimeSpan time)
        {
            // With a baseline at 0:00 and an unchanged reading at 2:00, the event fires and the
            // window restarts at 2:00. Before any data the baseline time is zero, so any time of
            // two minutes or more fires.
            if (time.Subtract(_lastTimeReceivedData) >= _reconnectTime)
            {
                _lastTimeReceivedData = time;
                ReceiveInvalidData?.Invoke(this, new EventArgs());
            }
        }
    }
}
