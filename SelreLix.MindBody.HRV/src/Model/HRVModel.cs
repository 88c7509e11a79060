using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;

namespace SelreLix.MindBody.HRV.Model
{
    /// <summary>
    /// The latest heart-rate, HRV and breathing readings of an HRVViewModel.
    /// </summary>
    public class HRVModel : NotifyPropertyChanged, IMindBodyModel
    {
        double _heartRate;
        /// <summary>
        /// Mean heart rate (beats per minute) of the last reading.
        /// </summary>
        public double HeartRate
        {
            get => _heartRate;
            set => SetProperty(ref _heartRate, value);
        }

        int _heartRateCycle;
        /// <summary>
        /// Mean beat-to-beat interval (ms) of the last reading.
        /// </summary>
        public int HeartRateCycle
        {
            get => _heartRateCycle;
            set => SetProperty(ref _heartRateCycle, value);
        }

        double _sdnn;
        /// <summary>
        /// Standard deviation of the NN intervals (ms) in the HRV window.
        /// </summary>
        public double SDNN
        {
            get => _sdnn;
            set => SetProperty(ref _sdnn, value);
        }

        float _lfDivideHF = float.NaN;
        /// <summary>
        /// LF (0.04-0.15 Hz) over HF (0.15-0.4 Hz) power of the HRV window; NaN while the window
        /// is too short.
        /// </summary>
        public float LFDivideHF
        {
            get => _lfDivideHF;
            set => SetProperty(ref _lfDivideHF, value);
        }

        double _breathing;
        /// <summary>
        /// Amplitude (peak less trough) of the last breath.
        /// </summary>
        public double Breathing
        {
            get => _breathing;
            set => SetProperty(ref _breathing, value);
        }

        double _breathingSDDifferent;
        /// <summary>
        /// Change (%) of the amplitude standard deviation of the last breaths since the previous
        /// breath.
        /// </summary>
        public double BreathingSDDifferent
        {
            get => _breathingSDDifferent;
            set => SetProperty(ref _breathingSDDifferent, value);
        }

        double _ieRate;
        /// <summary>
        /// Inhalation time over exhalation time of the last breath.
        /// </summary>
        public double IERate
        {
            get => _ieRate;
            set => SetProperty(ref _ieRate, value);
        }

        double _inhalationTime;
        /// <summary>
        /// Inhalation time (s) of the last breath.
        /// </summary>
        public double InhalationTime
        {
            get => _inhalationTime;
            set => SetProperty(ref _inhalationTime, value);
        }

        public bool IsStarted { get; protected set; }

        public void Clear()
        {
            HeartRate = 0;
            HeartRateCycle = 0;
            SDNN = 0;
            LFDivideHF = float.NaN;
            Breathing = 0;
            BreathingSDDifferent = 0;
            IERate = 0;
            InhalationTime = 0;
        }

        public void Start()
        {
            IsStarted = true;
        }

        public void Stop()
        {
            IsStarted = false;
        }
    }
}
