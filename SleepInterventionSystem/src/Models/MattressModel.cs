/*
 * Holds the live mattress readings for binding: heart rate, breathing and body movement, display
 * copies of the first two, and a status code. Clear resets it to a no-data state. Start and Stop
 * do nothing, and nothing in the class sets IsStarted.
 */
using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;

namespace SleepInterventionSystem.Models
{
    /// <summary>
    /// 床垫模型类
    /// </summary>
    public class MattressModel : NotifyPropertyChanged, IMindBodyModel
    {
        #region Properties

        public bool IsStarted { get; private set; }

        private double heartRate;
        /// <summary>
        /// 心率值
        /// </summary>
        public double HeartRate
        {
            get => heartRate;
            set => SetProperty(ref heartRate, value);
        }

        private double breathing;
        /// <summary>
        /// 呼吸值
        /// </summary>
        public double Breathing
        {
            get => breathing;
            set => SetProperty(ref breathing, value);
        }

        private double bodyMovement;
        /// <summary>
        /// 体动次数
        /// </summary>
        public double BodyMovement
        {
            get => bodyMovement;
            set => SetProperty(ref bodyMovement, value);
        }

        /// <summary>
        /// 心跳呼吸状态，0 - 稳定，1 - 波动
        /// </summary>
        public int HXZT { get; set; }

        /// <summary>
        /// Stored separately from HeartRate, so setting one never changes the other.
        /// </summary>
        private double heartRateDisplay;
        /// <summary>
        /// 心率值
        /// </summary>
        public double HeartRateDisplay
        {
            get => heartRateDisplay;
            set => SetProperty(ref heartRateDisplay, value);
        }
        private double breathingDisplay;
        /// <summary>
        /// 呼吸值
        /// </summary>
        public double BreathingDisplay
        {
            get => breathingDisplay;
            set => SetProperty(ref breathingDisplay, value);
        }

        #endregion

        #region IMindBodyModel Support

        public void Clear()
        {
            // Heart rate and breathing, raw and display, are set to -1 to mark "no reading", while
            // movement and status restart at 0, so code that shows these values must treat -1 as
            // empty.
            HeartRate = Breathing = -1;
            HeartRateDisplay = BreathingDisplay = -1;
            BodyMovement = 0;
            // HXZT is a plain auto-property without SetProperty, so this reset raises no change
            // notification.
            HXZT = 0;
        }

        /// <summary>
        /// Empty, so IsStarted keeps its default of false.
        /// </summary>
        public void Start() { }

        public void Stop()
        {
        }

        #endregion
    }
}
