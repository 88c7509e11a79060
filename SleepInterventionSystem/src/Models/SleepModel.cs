/*
 * Holds the live values from a sleep monitor for binding. These are a movement signal, two rate
 * readings, high- and low-frequency energy, an average, the sleep stage and its description,
 * counts of turning over, body movement and coughing, and a collection of period data points.
 * Every property except IsStarted raises change notifications through SetProperty. Clear returns
 * the model to a no-data state, while Start and Stop do nothing.
 */
using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Enums;
using System.Collections.ObjectModel;

namespace SleepInterventionSystem.Models
{
    /// <summary>
    /// 睡眠模型类
    /// </summary>
    public class SleepModel : NotifyPropertyChanged, IMindBodyModel
    {
        #region Properties
        public bool IsStarted { get; private set; }

        private double amplitudeSign;
        /// <summary>
        /// 体动信号
        /// </summary>
        public double AmplitudeSign
        {
            get => amplitudeSign;
            set => SetProperty(ref amplitudeSign, value);
        }

        private double rate1;
        /// <summary>
        /// 12组呼吸率
        /// </summary>
        public double Rate1
        {
            get => rate1;
            set => SetProperty(ref rate1, value);
        }

        private double rate2;
        /// <summary>
        /// 12组心率
        /// </summary>
        public double Rate2
        {
            get => rate2;
            set => SetProperty(ref rate2, value);
        }

        private double highWave;
        /// <summary>
        /// 高频能量值
        /// </summary>
        public double HighWave
        {
            get => highWave;
            set => SetProperty(ref highWave, value);
        }

        private double lowWave;
        /// <summary>
        /// 低频能量值
        /// </summary>
        public double LowWave
        {
            get => lowWave;
            set => SetProperty(ref lowWave, value);
        }

        private double br_Avg;
        /// <summary>
        /// 12组心率平均值
        /// </summary>
        public double Br_Avg
        {
            get => br_Avg;
            set => SetProperty(ref br_Avg, value);
        }

        private SleepStage sleep_Stage;
        /// <summary>
        /// 睡眠阶段（SLC_STATUS_DEEP=3, SLC_STATUS_MEDIUM=2, SLC_STATUS_LIGHT=1, SLC_STATUS_WAKE=0, SLC_STATUS_INVALID=-1）
        /// </summary>
        public SleepStage Sleep_Stage
        {
            get => sleep_Stage;
            set => SetProperty(ref sleep_Stage, value);
        }

        private string sleep_Stages_Describe;
        /// <summary>
        /// 睡眠阶段描述
        /// </summary>
        public string Sleep_Stages_Describe
        {
            get => sleep_Stages_Describe;
            set => SetProperty(ref sleep_Stages_Describe, value);
        }

        /// <summary>
        /// The three counters are ints, unlike the double readings above, and within this class
        /// only Clear resets them.
        /// </summary>
        private int bedTurnOverTimes;

        /// <summary>
        /// 翻身
        /// </summary>
        public int BedTurnOverTimes
        {
            get => bedTurnOverTimes;
            set => SetProperty(ref bedTurnOverTimes, value);
        }

        private int bedBodyMovementTimes;

        /// <summary>
        /// 身动
        /// </summary>
        public int BedBodyMovementTimes
        {
            get => bedBodyMovementTimes;
            set => SetProperty(ref bedBodyMovementTimes, value);
        }

        private int coughTimes;
        /// <summary>
        /// 咳嗽
        /// </summary>
        public int CoughTimes
        {
            get => coughTimes;
            set => SetProperty(ref coughTimes, value);
        }

        /// <summary>
        /// 存储报告的阶段数据，这里面的元素只放入实时采集的数据
        /// </summary>
        ObservableCollection<DataPoint> periodCollection;
        /// <summary>
        /// 存储报告的阶段数据，这里面的元素只放入实时采集的数据
        /// </summary>
        public ObservableCollection<DataPoint> PeriodCollection
        {
            get => periodCollection;
            set => SetProperty(ref periodCollection, value);
        }

        /// <summary>
        /// Creating the collection here lets Clear call PeriodCollection.Clear without a null
        /// check; assigning null through the setter would make Clear throw.
        /// </summary>
        public SleepModel()
        {
            PeriodCollection = new ObservableCollection<DataPoint>();
        }

        #endregion

        #region IMindBodyModel Support

        public void Clear()
        {
            // The chained assignment sets all six doubles to 0, each through its own setter. This
            // differs from MattressModel, which uses -1 for readings.
            AmplitudeSign = Rate1 = Rate2 = HighWave = LowWave = Br_Avg = 0;
            // Invalid is the no-data stage.
            Sleep_Stage = SleepStage.Invalid;
            Sleep_Stages_Describe = string.Empty;
            BedTurnOverTimes = 0;
            BedBodyMovementTimes = 0;
            CoughTimes = 0;
            // Empties the existing collection in place rather than assigning a new one, so views
            // bound to it keep the same instance and see the removal.
            PeriodCollection.Clear();
        }

        /// <summary>
        /// Empty; IsStarted keeps its default of false because nothing in the class sets it.
        /// </summary>
        public void Start() { }

        public void Stop() { }

        #endregion
    }
}
