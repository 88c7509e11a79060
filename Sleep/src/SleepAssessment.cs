/*
 * Runs a sleep-staging session in one of four modes. The constructor either seeds the bed and hand
 * stage lists or restores them from an earlier history. Start launches one worker thread whose
 * method depends on the mode. AddData only appends each incoming batch to the per-channel buffers.
 * Hand modes take one SleepData per call, holding Lfn, the HandHr, BM_New and SaO2 lists, and
 * three nullable scores. Bed modes take 50 samples, each with BedHr, BedBr, BedBm and BedShake.
 * Dispose clears IsDo, waits for the worker and resets most shared lists. Stop runs the closing
 * calculation and raises Sleep_Stop_Event with the report it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ESleep.DAL;
using Newtonsoft.Json;
using MathNet.Numerics.Statistics;

namespace Sleep
{
    public partial class SleepAssessment : SleepParameter
    {
        #region 线程
        /// <summary>
        /// Worker created by Start for the current _Mode. Dispose joins it unless Dispose is itself
        /// running on this thread, and Start aborts it if it is still alive when Start runs again.
        /// </summary>
        private Thread threadSleep;

        #endregion

        #region 全局变量

        /// <summary>
        /// Set by Start before it creates the worker, and cleared only by Dispose. While it is
        /// true, further Start calls return at once, so two workers are never launched from a
        /// single object.
        /// </summary>
        bool IsDo = false;

        #region 公共参数

        /// <summary>
        /// Dispose resets these four to zero together with the amplitude, change-rate, wave and
        /// stage lists below.
        /// </summary>
        double _Max;
        double _Min;
        int _Max_t;
        int _Min_t;
        /// <summary>
        /// Set once by the constructor. Both Start and AddData switch on it, so it decides the
        /// worker method and also the batch size AddData accepts: 1 item for Only_Body and
        /// Only_Hand, 50 for Only_Bed and Bed_Hand.
        /// </summary>
        int _Mode = 0;

        #endregion

        #region 床垫带液检测

        /// <summary>
        /// 床垫带液睡眠阶段
        /// </summary>
        List<int> _Bed_Sleep_Stages = new List<int>();

        #region 十分钟的处理

        /// <summary>
        /// 床垫所有心率
        /// </summary>
        List<double> _Bed_lst_hr_all = new List<double>();

        /// <summary>
        /// 床垫所有呼吸
        /// </summary>
        List<double> _Bed_lst_br_all = new List<double>();

        /// <summary>
        /// 床垫所有体动
        /// </summary>
        List<double> _Bed_lst_bm_all = new List<double>();

        /// <summary>
        /// 床垫所有振动
        /// </summary>
        List<double> _Bed_lst_bs_all = new List<double>();

        /// <summary>
        /// 床垫最近10秒心率
        /// </summary>
        List<double> _Bed_lst_hr_temp = new List<double>();

        /// <summary>
        /// 床垫最近10秒呼吸,
        /// </summary>
        List<double> _Bed_lst_br_temp = new List<double>();

        /// <summary>
        /// 床垫最近10秒体动
        /// </summary>
        List<double> _Bed_lst_bm_temp = new List<double>();

        /// <summary>
        /// 床垫最近10秒振动
        /// </summary>
        List<double> _Bed_lst_bs_temp = new List<double>();

        /// <summary>
        /// 床垫最近10分钟心率
        /// </summary>
        List<double> _Bed_lst_hr = new List<double>();

        /// <summary>
        /// 床垫最近10分钟呼吸
        /// </summary>
        List<double> _Bed_lst_br = new List<double>();

        /// <summary>
        /// 床垫最近10分钟体动
        /// </summary>
        List<double> _Bed_lst_bm = new List<double>();

        /// <summary>
        /// 床垫最近10分钟振动
        /// </summary>
        List<double> _Bed_lst_bs = new List<double>();

        #endregion

        #region 基准值

        /// <summary>
        /// 基准值 -- 心率
        /// </summary>
        double _base_bed_hr = default(double);

        /// <summary>
        /// 基准值 -- 呼吸
        /// </summary>
        double _base_bed_br = default(double);

        /// <summary>
        /// 基准值 -- 体动
        /// </summary>
        double _base_bed_bm = default(double);

        /// <summary>
        /// 基准值 -- 振动
        /// </summary>
        double _base_bed_bs = default(double);
        #endregion

        #endregion

        #region 单片机数据处理

        /// <summary>
        /// 手表睡眠阶段结果
        /// </summary>
        List<int> _Hand_Sleep_Stages = new List<int>();

        /// <summary>
        /// 最近10分钟所有LFM数据
        /// </summary>
        List<double> _Hand_lstDataTemp = new List<double>();

        /// <summary>
        /// 最近10秒LFM数据
        /// </summary>
        List<double> _Hand_lstData = new List<double>();

        /// <summary>
        /// 所有LFM数据
        /// </summary>
        List<double> _Hand_LstDataAll = new List<double>();


        /// <summary>
        /// 手环最近10分钟体动
        /// </summary>
        List<BM> _Hand_lst_bm_Temp = new List<BM>();
        /// <summary>
        /// 手环最近10秒体动
        /// </summary>
        List<BM> _Hand_lst_bm = new List<BM>();


        /// <summary>
        /// 手机SaO2
        /// </summary>
        List<double> _Hand_lst_sao2_Temp = new List<double>();
        /// <summary>
        /// 手环最近10分钟体动
        /// </summary>
        List<double> _Hand_lst_bm_new_Temp = new List<double>();

        /// <summary>
        /// 手机心率
        /// </summary>
        List<double> _Hand_lst_hr_Temp = new List<double>();

        /// <summary>
        /// 手机抑郁状态
        /// </summary>
        List<sbyte?> _Hand_lst_depression_Temp = new List<sbyte?>();

        /// <summary>
        /// 手机视觉疲劳
        /// </summary>
        List<sbyte?> _Hand_lst_visualFatigue_Temp = new List<sbyte?>();

        /// <summary>
        /// 手机精神疲惫
        /// </summary>
        List<sbyte?> _Hand_lst_mentalFatigue_Temp = new List<sbyte?>();

        /// <summary>
        /// 手机晕眩
        /// </summary>
        List<double> _Hand_lst_shiying_Temp = new List<double>();
        /// <summary>
        /// 手机迟钝
        /// </summary>
        List<double> _Hand_lst_jiji_Temp = new List<double>();
        /// <summary>
        /// 手机呆滞
        /// </summary>
        List<double> _Hand_lst_zukang_Temp = new List<double>();
        /// <summary>
        /// 手机浑噩
        /// </summary>
        List<double> _Hand_lst_jinzhang_Temp = new List<double>();

        /// <summary>
        /// 手环SaO2
        /// </summary>
        List<double> _Hand_lst_sao2 = new List<double>();
        /// <summary>
        /// 手环最近10秒体动
        /// </summary>
        List<double> _Hand_lst_bm_new = new List<double>();

        /// <summary>
        /// 手环心率
        /// </summary>
        List<double> _Hand_lst_hr = new List<double>();

        /// <summary>
        /// 手机抑郁状态
        /// </summary>
        List<sbyte?> _Hand_lst_depression = new List<sbyte?>();

        /// <summary>
        /// 手机视觉疲劳
        /// </summary>
        List<sbyte?> _Hand_lst_visualFatigue = new List<sbyte?>();

        /// <summary>
        /// 手机精神疲惫
        /// </summary>
        List<sbyte?> _Hand_lst_mentalFatigue = new List<sbyte?>();



        /// <summary>
        /// 手环晕眩
        /// </summary>
        List<double> _Hand_lst_shiying = new List<double>();
        /// <summary>
        /// 手环迟钝
        /// </summary>
        List<double> _Hand_lst_jiji = new List<double>();
        /// <summary>
        /// 手环呆滞
        /// </summary>
        List<double> _Hand_lst_zukang = new List<double>();
        /// <summary>
        /// 手环浑噩
        /// </summary>
        List<double> _Hand_lst_jinzhang = new List<double>();



        #region 昏迷及即将清醒

        int _Windows_Drowsiness_Num = 6;

        List<int> _lst_Drowsiness = new List<int>();
        /// <summary>
        /// 保存BM_New数据
        /// </summary>
        List<double> _lst_Hand_BM_New = new List<double>();
        #endregion
        #endregion

        #endregion

        #region 振幅计算

        List<double> _Amplitude_Sign = new List<double>();

        #endregion

        #region 变化率计算

        List<double> _Change_Rate_1 = new List<double>();
        List<double> _Change_Rate_2 = new List<double>();

        #region 峰值

        /// <summary>
        /// 所有峰谷值
        /// </summary>
        List<double> _A = new List<double>();

        /// <summary>
        /// 全部拐点坐标
        /// </summary>
        List<double> _B = new List<double>();

        /// <summary>
        /// 拐点陡升集合
        /// </summary>
        List<double> _A_Temp = new List<double>();

        /// <summary>
        /// 拐点陡降集合
        /// </summary>
        List<double> _B_Temp = new List<double>();

        /// <summary>
        /// 陡升陡降均值集合
        /// </summary>
        List<double> _A_Mean = new List<double>();

        /// <summary>
        /// 陡升陡降均值集合
        /// </summary>
        List<double> _B_Mean = new List<double>();

        #endregion

        #region 查峰

        /// <summary>
        /// 全部峰谷值集合
        /// </summary>
        List<int> _Low_High_Wave = new List<int>();
        /// <summary>
        /// 峰值集合
        /// </summary>
        List<int> _High_Wave = new List<int>();
        /// <summary>
        /// 谷值集合
        /// </summary>
        List<int> _Low_Wave = new List<int>();
        List<int> _Low_High_Wave_Temp = new List<int>();
        #endregion

        #region 峰坐标均值

        List<int> _High_A = new List<int>();

        List<int> _Low_A = new List<int>();

        List<double> _High_Mean = new List<double>();

        List<double> _Low_Mean = new List<double>();

        #endregion

        #region 睡眠事件

        /// <summary>
        /// 清醒
        /// </summary>
        List<int> _Awaken = new List<int>();

        /// <summary>
        /// 失神
        /// </summary>
        List<int> _Be_Lost = new List<int>();


        #endregion

        #region 睡眠阶段

        /// <summary>
        /// 能量
        /// </summary>
        List<int> _Energy = new List<int>();

        /// <summary>
        /// 能量比
        /// </summary>
        List<double> _Energy_Percentage = new List<double>();

        int _Awaken_Be_Lost_Num = 3;
        bool _Is_True = false;

        List<double> _lst_Sleep_Data = new List<double>();

        List<int> _Sleep_3 = new List<int>();
        List<int> _Sleep_2 = new List<int>();
        List<int> _Sleep_1 = new List<int>();
        List<int> _Sleep_Amplitude = new List<int>();

        int _Sleep_Deep_1 = 00;
        int _Sleep_Deep_2 = 45;
        int _Sleep_Shallow_1 = 35;
        int _Sleep_Shallow_2 = 55 + 10;
        int _Sleep_Sober_Awaken_1 = 60;
        int _Sleep_Sober_Awaken_2 = 100;

        /// <summary>
        /// 灵敏区间23-
        /// </summary>
        double douBM1 = default(double);
        /// <summary>
        /// 灵敏区间23-
        /// </summary>
        double douBM2 = default(double);
        /// <summary>
        /// 灵敏区间23-
        /// </summary>
        double douBM3 = default(double);
        /// <summary>
        /// 灵敏区间23-
        /// </summary>
        double douBM4 = default(double);
        /// <summary>
        /// 灵敏区间23-
        /// </summary>
        double douBM5 = default(double);

        #endregion

        #region 睡眠事件

        List<int> _Body_Movement = new List<int>();

        List<int> _Body_Movement_10M = new List<int>();

        #endregion

        #region 睡眠结果

        /// <summary>
        /// A separate SleepParameter instance, distinct from the SleepParameter state this object
        /// inherits as its base class.
        /// </summary>
        SleepParameter _return = new SleepParameter();

        /// <summary>
        /// Starts as Awake. When the constructor restarts from a non-empty history, it replaces
        /// this with the last non-negative stage in that history.
        /// </summary>
        int _Now_Sleep_Bed_Stages = (int)Sleep.Sleep_Stages.Awake;
        /// <summary>
        /// Starts as Awake, and the constructor leaves it unchanged even on a restart.
        /// </summary>
        int _Now_Sleep_Bed_Stages_Interrupt = (int)Sleep.Sleep_Stages.Awake;

        bool _is_N3 = false;

        int _Now_Sleep_Bed_Stages_hr = 0;
        int _Now_Sleep_Bed_Stages_br = 0;

        int i = 0;
        int j = 0;
        int int_Low_High_Wave_Temp = 0;

        List<int> _lst_Body_Movement_Temp = new List<int>();
        #endregion

        #endregion

        #region 床垫算法

        /// <summary>
        /// 计算模型时间
        /// </summary>
        int _Model_Time = 0;

        /// <summary>
        /// 是否进入深睡
        /// </summary>
        bool is_Deep_Sleep = false;

        #region 翻身算法

        /// <summary>
        /// 床垫所有振动
        /// </summary>
        List<double> _Bed_lst_Turn_Over_Bs = new List<double>();

        bool is_Start_Turn_Over = false;
        List<Bed_Turn_Over> _Bed_Turn_Overs = new List<Bed_Turn_Over>();
        long lngAllNum_Bs = 0;


        #endregion

        #region 体动算法
        List<double> _Bed_lst_Body_Movement_Bm = new List<double>();
        bool is_Start_Body_Movement = false;
        bool is_Body_Movement_Second = false;
        List<Bed_Body_Movement> _Bed_Body_Movement = new List<Bed_Body_Movement>();
        long lngAllNum_Bm = 0;
        double dou_Body_Movement_Bottom_1 = default(double);
        double dou_Body_Movement_Bottom_2 = default(double);
        double dou_Body_Movement_Top = default(double);
        #endregion

        #region 咳嗽算法

        /// <summary>
        /// 床垫所有振动
        /// </summary>
        List<double> _Bed_lst_Cough_Bs = new List<double>();

        bool is_Start_Cough = false;
        List<Bed_Cough> _Bed_Cough = new List<Bed_Cough>();

        long lngAllNum_Cough = 0;
        #endregion

        #region 心动过速算法
        bool is_Sinus_Tachycardia = false;
        long lngAllNum_Sinus_Tachycardia = 0;
        List<double> _Bed_lst_Sinus_Tachycardia_hr = new List<double>();
        List<Bed_Sinus_Tachycardia> _Bed_Sinus_Tachycardia = new List<Bed_Sinus_Tachycardia>();
        #endregion

        #region 心动过缓算法
        bool is_Sinus_Bradycardia = false;
        long lngAllNum_Sinus_Bradycardia = 0;
        List<double> _Bed_lst_Sinus_Bradycardia_hr = new List<double>();
        List<Bed_Sinus_Bradycardia> _Bed_Sinus_Bradycardia = new List<Bed_Sinus_Bradycardia>();
        #endregion

        Bed_Sinus_Tachycardia_All _bed_Sinus_Tachycardia_All = new Bed_Sinus_Tachycardia_All();
        Bed_Sinus_Bradycardia_All _bed_Sinus_Bradycardia_All = new Bed_Sinus_Bradycardia_All();
        List<double> _Bed_lst_Sinus_Tachycardia_Abnormal_Hr = new List<double>();
        List<double> _Bed_lst_Sinus_Bradycardia_Abnormal_Hr = new List<double>();
        int _Bed_Sinus_Tachycardia_Num = 0;
        int _Bed_Sinus_Bradycardia_Num = 0;


        /// <summary>
        /// 此 睡眠阶段 傻睡时间 上次睡眠 换算为秒
        /// </summary>
        double _EndTimeSpan_Correct = 0;
        /// <summary>
        /// 此 睡眠阶段 傻睡时间 时间差 换算为秒
        /// </summary>
        double _RestartTimeSpan_Correct = 0;

        /// <summary>
        /// Restart time minus end time, with both cut to whole tens of seconds by the constructor.
        /// It is assigned only on the restart path, so a fresh session keeps a zero span.
        /// </summary>
        TimeSpan _Time_Difference = new TimeSpan();

        #region 数据合并参数

        List<Bed_Cough> _lst_Bed_Coughs_ALL = new List<Bed_Cough>();

        List<Bed_Turn_Over> _lst_Bed_Turn_Over_ALL = new List<Bed_Turn_Over>();

        List<Bed_Body_Movement> _lst_Bed_Body_Movement_ALL = new List<Bed_Body_Movement>();

        #endregion

        /// <summary>
        /// Report passed to Sleep_Stop_Event by Stop; each Stop starts it as an empty instance.
        /// </summary>
        MattressReportBase Repaint_MattressReportBase = new MattressReportBase();

        /// <summary>
        /// 床垫过去1小时所有温度
        /// </summary>
        List<double> _Bed_Temp = new List<double>();

        /// <summary>
        /// 床垫决定体温基线
        /// </summary>
        List<double> _lst_Bed_One_Hour = new List<double>();

        /// <summary>
        /// 体温基线
        /// </summary>
        double intBaseline = 25;


        /// <summary>
        /// 内存中保留1个小时平均值
        /// </summary>
        double _Bed_One_Hour_Ave = 0;

        /// <summary>
        /// 体温基线判断条件
        /// </summary>
        double _dou_Baseline_N3 = 17.5;

        /// <summary>
        /// 体温基线判断条件
        /// </summary>
        double _dou_Baseline_N2 = 35.0;


        /// <summary>
        /// 床垫决定体温基线
        /// </summary>
        List<double> _lst_Bed_Baseline_All = new List<double>();

        bool is_Bed_Baseline_Real = false;

        #region 人为干预浅睡 将深睡置换为浅睡
        /// <summary>
        /// 是否醒来
        /// </summary>
        bool isWakeUp = false;

        /// <summary>
        /// 唤醒随机器
        /// </summary>
        Random rd_WakeUp = new Random();

        int int_WakeUp_All = 0;

        int int_WakeUp_Now = 0;

        /// <summary>
        /// N3 -> N2
        /// </summary>
        int int_Replace_Value = 0;


        /// <summary>
        /// 浅睡系数1.2 深睡系数:0.85
        /// </summary>
        double _asamples_Proportion_N2 = 1.2;

        /// <summary>
        /// 浅睡系数1.2 深睡系数:0.85
        /// </summary>
        double _asamples_Proportion_N3 = 0.85;

        #endregion

        List<int> _lst_Bed_Complex_All = new List<int>();

        /// <summary>
        /// 体动灵敏度
        /// </summary>
        List<int> lst_BM_State_Level = new List<int>();

        List<double> _lst_lfn = new List<double>();

        /// <summary>
        /// 是否昏睡
        /// </summary>
        bool is_Drowsiness = false;
        #endregion

        /// <summary>
        /// 模式设置
        /// </summary>
        public SleepAssessment(int vMode, bool vRestart = false, List<int> vHistory_Sleep_Stages = null, TimeSpan vEndTimeSpan = default(TimeSpan), TimeSpan vRestartTimeSpan = default(TimeSpan))
        {
            // The mode is stored before anything else, because Start and AddData read it later and
            // nothing else changes it.
            _Mode = vMode;
            // A fresh session ignores the history and both time spans entirely.
            if (vRestart == false)
            {
                // Both stage lists begin with one seed entry: bed stage Awake and hand stage
                // Unconscious.
                _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                _Hand_Sleep_Stages.Add((int)Sleep_Stages_Hand.Unconscious);
            }
            else
            {
                // Cuts the seconds down to a multiple of ten. For example, 01:23:45 becomes
                // "01:23:4" plus "0", which is 01:23:40. This relies on the hh:mm:ss layout
                // TimeSpan.ToString gives for spans under one day, and any fractional part after
                // the first seven characters is dropped.
                string RestartTimeSpan_ = vRestartTimeSpan.ToString().Substring(0, 7) + "0";

                // Continuing the example, 01:23:40 gives 5020 seconds.
                _RestartTimeSpan_Correct = TimeSpan.Parse(RestartTimeSpan_).TotalSeconds;

                // The end time gets the same ten-second cut. For example, 00:50:17 becomes
                // 00:50:10.
                string EndTimeSpan_ = vEndTimeSpan.ToString().Substring(0, 7) + "0";

                _EndTimeSpan_Correct = TimeSpan.Parse(EndTimeSpan_).TotalSeconds;

                // Both operands are whole tens of seconds, so the gap is too. With the times
                // above, 01:23:40 minus 00:50:10 gives 33:30, which is 2010 seconds.
                _Time_Difference = (TimeSpan.Parse(RestartTimeSpan_) - TimeSpan.Parse(EndTimeSpan_));

                // Without a usable history, the else branch seeds the lists as a fresh session
                // would.
                if (vHistory_Sleep_Stages != null && vHistory_Sleep_Stages.Count > 0)
                {
                    // Negative entries are gap markers, such as the -1 values this constructor
                    // appends below. They are skipped so the session resumes from a real stage,
                    // even when the history already passed through an earlier restart.
                    var lstTemp = vHistory_Sleep_Stages.Where(x => x >= 0).ToList();
                    // The current bed stage continues from the last real stage in the history.
                    _Now_Sleep_Bed_Stages = lstTemp[lstTemp.Count - 1];
                    // Advances the model clock by whole ten-second epochs up to the restart time.
                    // For 5020 seconds that is 502. Because the input is already a multiple of
                    // ten, the division is exact and the rounding in Convert.ToInt32 never
                    // applies.
                    _Model_Time += Convert.ToInt32(_RestartTimeSpan_Correct / 10);
                    // Number of ten-second epochs in the gap, for example 2010 / 10 = 201. If the
                    // restart is earlier than the end, the count is negative and the loop below
                    // adds nothing.
                    var vSeconds = Convert.ToInt32(_Time_Difference.TotalSeconds / 10);

                    // The loop variable is a local and hides the field named i for the duration of
                    // the loop.
                    for (int i = 0; i < vSeconds; i++)
                    {
                        // Pads one -1 marker per missed epoch. These are appended to the caller's
                        // own list object, so the caller sees the padding after the constructor
                        // returns.
                        vHistory_Sleep_Stages.Add(-1);
                    }
                    // Both stage lists receive the same sequence, the history followed by the gap
                    // markers, and get no extra seed entry on this path.
                    _Bed_Sleep_Stages.AddRange(vHistory_Sleep_Stages);
                    _Hand_Sleep_Stages.AddRange(vHistory_Sleep_Stages);
                }
                else
                {
                    // On this path _Model_Time stays 0 and no gap markers are added, although the
                    // corrected times computed above remain stored.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                    _Hand_Sleep_Stages.Add((int)Sleep_Stages_Hand.Unconscious);
                }
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Prevents a second worker while a run is active. Only Dispose clears the flag again.
            if (IsDo == true)
            {
                return;
            }
            // The flag is set before the thread exists, so a Start call racing this one returns
            // instead of building another worker.
            IsDo = true;
            // Reached only after IsDo was cleared, which normally happens in Dispose. Dispose
            // skips its join when called from the worker itself, so the worker can still be alive
            // here and is then aborted.
            if (threadSleep != null)
            {
                if (threadSleep.IsAlive == true)
                {
                    threadSleep.Abort();
                }
            }
            threadSleep = null;
            // vMode must be one of these four values. Any other value leaves threadSleep null when
            // Start is called below.
            switch (_Mode)
            {
                // Only_Body and Only_Hand share the same worker method. They also share the same
                // input handling in AddData.
                case (int)Sleep_Mode.Only_Body:
                    {
                        threadSleep = new Thread(Hand_CalculationData);
                    }
                    break;
                case (int)Sleep_Mode.Only_Hand:
                    {
                        threadSleep = new Thread(Hand_CalculationData);
                    }
                    break;
                case (int)Sleep_Mode.Only_Bed:
                    {
                        threadSleep = new Thread(Bed_CalculationData);
                    }
                    break;
                // The combined mode gets its own worker method. Its input, however, is read only
                // from BedData, as AddData shows.
                case (int)Sleep_Mode.Bed_Hand:
                    {
                        threadSleep = new Thread(Hand_Bed_CalculationData);
                    }
                    break;

            }
            // The worker begins running right away on the buffers AddData fills, and AddData never
            // checks whether Start has been called.
            threadSleep.Start();


        }

        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="vData"></param>
        public void AddData(List<SleepData> vData)
        {
            // Checks the batch size first: exactly 1 SleepData for hand modes and exactly 50 for
            // bed modes. A null list or any other count is dropped without notice. For a mode
            // outside the four cases, no check runs and the second switch matches nothing, so the
            // call has no effect.
            switch (_Mode)
            {
                case (int)Sleep_Mode.Only_Body:
                    {
                        if (vData == null || vData.Count != 1)
                        {
                            return;
                        }
                    }
                    break;
                case (int)Sleep_Mode.Only_Hand:
                    {
                        if (vData == null || vData.Count != 1)
                        {
                            return;
                        }
                    }
                    break;
                case (int)Sleep_Mode.Only_Bed:
                    {
                        if (vData == null || vData.Count != 50)
                        {
                            return;
                        }
                    }
                    break;
                case (int)Sleep_Mode.Bed_Hand:
                    {
                        if (vData == null || vData.Count != 50)
                        {
                            return;
                        }
                    }
                    break;
            }

            // Any exception while reading or appending is swallowed, so a bad batch disappears
            // silently. Appends already made before the exception stay in their buffers.
            try
            {
                #region 变量
                List<HandData> lstHand = new List<HandData>();
                double lfn = 0;
                List<double> hr = new List<double>();
                List<double> bm = new List<double>();
                List<double> spo2 = new List<double>();
                sbyte? depression = null;
                sbyte? visualFatigue = null;
                sbyte? mentalFatigue = null;

                List<BedData> lstBed = new List<BedData>();
                List<double> lstBedHr = new List<double>();
                List<double> lstBedBr = new List<double>();
                List<double> lstBedBm = new List<double>();
                List<double> lstBedShake = new List<double>();

                #endregion
                // Each case only appends to buffers. Nothing here moves data into the _all or
                // ten-minute lists, or clears anything.
                switch (_Mode)
                {
                    case (int)Sleep_Mode.Only_Body:
                    case (int)Sleep_Mode.Only_Hand:
                        {
                            // Pulls out the HandData of each item. After the size check there is
                            // exactly one item.
                            lstHand = vData.Select(data => data.HandData).ToList();
                            // If any item has no HandData, the whole call is dropped before any
                            // buffer changes.
                            if (lstHand.Count(data => data == null) > 0)
                            {
                                return;
                            }
                            // Each .ToList()[0] reads the single item's property. Lfn and the
                            // three scores are one value each, while HandHr, BM_New and SaO2 are
                            // lists.
                            lfn = lstHand.Select(handData => handData.Lfn).ToList()[0];
                            hr = lstHand.Select(handData => handData.HandHr).ToList()[0];
                            bm = lstHand.Select(handData => handData.BM_New).ToList()[0];
                            spo2 = lstHand.Select(handData => handData.SaO2).ToList()[0];
                            depression = lstHand.Select(handData => handData.Depression).ToList()[0];
                            visualFatigue = lstHand.Select(handData => handData.VisualFatigue).ToList()[0];
                            mentalFatigue = lstHand.Select(handData => handData.MentalFatigue).ToList()[0];
                            // The buffers grow at different rates. Lfn and each score add exactly
                            // one entry per call, but the list properties add all their items. For
                            // example, a HandHr of 5 values adds 5 entries to _Hand_lst_hr_Temp
                            // and only 1 to _Hand_lstDataTemp.
                            _Hand_lstDataTemp.Add(lfn);
                            _Hand_lst_hr_Temp.AddRange(hr);
                            _Hand_lst_bm_new_Temp.AddRange(bm);
                            _Hand_lst_sao2_Temp.AddRange(spo2);
                            // Null scores are stored as null entries. This keeps each score buffer
                            // at one entry per accepted call.
                            _Hand_lst_depression_Temp.Add(depression);
                            _Hand_lst_visualFatigue_Temp.Add(visualFatigue);
                            _Hand_lst_mentalFatigue_Temp.Add(mentalFatigue);
                        }
                        break;
                    case (int)Sleep_Mode.Only_Bed:
                        {
                            // Extracts the mattress part of each of the 50 samples.
                            lstBed = vData.Select(data => data.BedData).ToList();
                            // If even one sample lacks BedData, all 50 are rejected, so the four
                            // bed buffers stay equal in length.
                            if (lstBed.Count(data => data == null) > 0)
                            {
                                return;
                            }
                            // The four projections keep sample order. Index k in each bed buffer
                            // therefore refers to the same sample, and every accepted call adds 50
                            // entries to each.
                            lstBedHr = lstBed.Select(bedData => bedData.BedHr).ToList();
                            lstBedBr = lstBed.Select(bedData => bedData.BedBr).ToList();
                            lstBedBm = lstBed.Select(bedData => bedData.BedBm).ToList();
                            lstBedShake = lstBed.Select(bedData => bedData.BedShake).ToList();
                            _Bed_lst_hr_temp.AddRange(lstBedHr);
                            _Bed_lst_br_temp.AddRange(lstBedBr);
                            _Bed_lst_bm_temp.AddRange(lstBedBm);
                            _Bed_lst_bs_temp.AddRange(lstBedShake);
                        }
                        break;
                    // Handled the same way as Only_Bed. The HandData of each SleepData is not read
                    // in this mode.
                    case (int)Sleep_Mode.Bed_Hand:
                        {
                            lstBed = vData.Select(data => data.BedData).ToList();
                            if (lstBed.Count(data => data == null) > 0)
                            {
                                return;
                            }
                            lstBedHr = lstBed.Select(bedData => bedData.BedHr).ToList();
                            lstBedBr = lstBed.Select(bedData => bedData.BedBr).ToList();
                            lstBedBm = lstBed.Select(bedData => bedData.BedBm).ToList();
                            lstBedShake = lstBed.Select(bedData => bedData.BedShake).ToList();
                            _Bed_lst_hr_temp.AddRange(lstBedHr);
                            _Bed_lst_br_temp.AddRange(lstBedBr);
                            _Bed_lst_bm_temp.AddRange(lstBedBm);
                            _Bed_lst_bs_temp.AddRange(lstBedShake);
                        }
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clearing IsDo lets Start run again and ends the worker's loop; the worker finishes
            // its pass before the shared lists below are cleared.
            IsDo = false;
            // The Join waits for the worker's current pass to end, so the lists below are not
            // cleared while it is still using them.
            if (threadSleep != null)
            {
                // Joining from the worker thread itself would never return, so that case is
                // skipped and the reset goes ahead while the worker is still inside this call.
                if (threadSleep.IsAlive == true && threadSleep != Thread.CurrentThread)
                {
                    threadSleep.Join();
                }
            }
            // Only the fields named below are reset. Others, such as the _Hand_ buffers,
            // _Model_Time and the event lists, keep their values through Dispose.
            _Max = 0;
            _Min = 0;
            _Max_t = 0;
            _Min_t = 0;
            _Amplitude_Sign.Clear();
            _Change_Rate_1.Clear();
            _Change_Rate_2.Clear();
            _A.Clear();
            _B.Clear();
            _A_Temp.Clear();
            _B_Temp.Clear();
            _A_Mean.Clear();
            _B_Mean.Clear();
            _Low_High_Wave.Clear();
            _Low_High_Wave_Temp.Clear();
            _High_Wave.Clear();
            _Low_Wave.Clear();
            _High_A.Clear();
            _Low_A.Clear();
            _High_Mean.Clear();
            _Low_Mean.Clear();
            _Energy.Clear();
            _Energy_Percentage.Clear();
            _Awaken.Clear();
            _Be_Lost.Clear();
            _lst_Sleep_Data.Clear();
            _Hand_Sleep_Stages.Clear();
            _Body_Movement.Clear();
            _Body_Movement_10M.Clear();
            // The stage lists are cleared completely, including the constructor's seed entry or
            // restored history. A Start after Dispose therefore begins with both stage lists
            // empty.
            _Bed_Sleep_Stages.Clear();
            _Bed_lst_hr_all.Clear();
            _Bed_lst_br_all.Clear();
            _Bed_lst_bm_all.Clear();
            _Bed_lst_bs_all.Clear();
            _Bed_lst_hr_temp.Clear();
            _Bed_lst_br_temp.Clear();
            _Bed_lst_bm_temp.Clear();
            _Bed_lst_bs_temp.Clear();
            _Bed_lst_hr.Clear();
            _Bed_lst_br.Clear();
            _Bed_lst_bm.Clear();
            _Bed_lst_bs.Clear();
            // The four bed baselines go back to zero, the same value they held before the first
            // run.
            _base_bed_hr = default(double);
            _base_bed_br = default(double);
            _base_bed_bm = default(double);
            _base_bed_bs = default(double);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop(MattressReportBase vMattressReportBase, List<double> vBed_Complex_All)
        {
            // A fresh report is created before the calculation starts, so Stop_CalculationData
            // fills a new object on every Stop.
            Repaint_MattressReportBase = new MattressReportBase();
            try
            {
                // Runs synchronously on the caller's thread and gets the caller's report and
                // vBed_Complex_All unchanged. Any exception it throws is swallowed here.
                Stop_CalculationData(vMattressReportBase, vBed_Complex_All);
            }
            catch (Exception)
            {

            }
            // Raised with Repaint_MattressReportBase whatever happened above. If the calculation
            // failed before filling it, handlers get an empty report, not an earlier night's.
            Sleep_Stop_Event(Repaint_MattressReportBase);
        }
    }
}
