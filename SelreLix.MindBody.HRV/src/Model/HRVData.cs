using SelreLix.Core.Codec;

namespace SelreLix.MindBody.HRV.Model
{
    /// <summary>
    /// One heart beat: the interval (ms) since the beat before it, as a pulse or ECG sensor
    /// reports it (the sleep band's HeartBeatInterphas, for example).
    /// </summary>
    public class HeartBeatData : IDecodeData
    {
        public int Interval { get; set; }
    }

    /// <summary>
    /// One sample of a breathing (respiration belt or mattress) wave, taken at
    /// HRVViewModel.BreathingSampleRate.
    /// </summary>
    public class BreathingData : IDecodeData
    {
        public double Value { get; set; }
    }
}
