/*
 * Turns queued ring and mattress readings into sleep metrics on background polling loops. Each of
 * the three loops spins while IsDo is set and sleeps 50 ms whenever any of its input queues is
 * empty. Otherwise it runs a calculation step and passes the shared _return object to
 * Sleep_Change_Event. The ring step consumes one sleep score and 50 body-movement samples per
 * call. It keeps a 12-score sliding window, the whole-session history and a 30-score block,
 * derives trend, wave, energy and movement values from them, and sets a new sleep stage once per
 * full block. Its history lives in fields that persist across calls, so each step builds on the
 * lists left by the previous one.
 */
using System;
using System.Linq;

namespace Sleep
{
    /// <summary>
    /// 即時睡眠評估法
    /// </summary>
    public partial class SleepAssessment : SleepParameter
    {
        /// <summary>
        /// 把毫秒 轉成 時間
        /// </summary>
        /// <param name="milliseconds">毫秒</param>
        /// <returns>DateTime</returns>
        public static DateTime ConvertMillisecondsToDateTime(long? milliseconds)
        {

            if (milliseconds == null || !milliseconds.HasValue)
            {
                // A missing value yields the default DateTime (DateTime.MinValue) rather than an
                // exception.
                return new DateTime();
            }
            else
            {
                // Milliseconds count from the Unix epoch. The epoch value has Unspecified kind,
                // which ToLocalTime treats as UTC, so 3600000 becomes one hour past the epoch
                // shown in the machine's local zone.
                DateTime dtStart = new DateTime(1970, 1, 1);
                dtStart = dtStart.AddMilliseconds(milliseconds.Value);
                return dtStart.ToLocalTime();
            }
        }
        /// <summary>
        /// 指環Data 試算 (Thread)
        /// </summary>
        private void Hand_CalculationData()
        {
            // Any exception thrown inside the loop is caught by the empty catch, which ends the
            // loop and this thread without raising anything.
            try
            {
                while (IsDo)
                {
                    // Runs the step only when all seven ring input queues hold at least one item.
                    if (_Hand_lstDataTemp.Count > 0 && _Hand_lst_hr_Temp.Count > 0 && _Hand_lst_bm_new_Temp.Count > 0 && _Hand_lst_sao2_Temp.Count > 0 && _Hand_lst_depression_Temp.Count > 0 && _Hand_lst_visualFatigue_Temp.Count > 0 && _Hand_lst_mentalFatigue_Temp.Count > 0)
                    {
                        Hand_Real_CalculationData3();
                        // Subscribers get the same _return instance on every raise, so its fields
                        // reflect only the latest step.
                        if (Sleep_Change_Event != null)
                            Sleep_Change_Event(_return);
                    }
                    else
                    {
                        // Polls every 50 ms instead of blocking while any queue is empty.
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 隨身床墊Data 試算 (Thread)
        /// </summary>
        private void Bed_CalculationData()
        {
            try
            {
                while (IsDo)
                {
                    // Mattress-only loop; it needs the hr, br, bm and bs mattress queues to be
                    // non-empty.
                    if (_Bed_lst_hr_temp.Count > 0 && _Bed_lst_br_temp.Count > 0 && _Bed_lst_bm_temp.Count > 0 && _Bed_lst_bs_temp.Count > 0)
                    {
                        Bed_Real_CalculationData2();
                        if (Sleep_Change_Event != null)
                            Sleep_Change_Event(_return);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 指環與隨身床墊Data 試算 (Thread)
        /// </summary>
        private void Hand_Bed_CalculationData()
        {
            try
            {
                while (IsDo)
                {
                    // Combined loop; it needs the ring score queue, the ring movement queue and
                    // the hr, br and bm mattress queues to be non-empty.
                    if (_Hand_lstDataTemp.Count > 0 && _Hand_lst_bm_Temp.Count > 0 && _Bed_lst_hr_temp.Count > 0 && _Bed_lst_br_temp.Count > 0 && _Bed_lst_bm_temp.Count > 0)
                    {
                        Hand_Real_CalculationData();//手環睡眠分期的原實時計算數據算法
                        // The ring step runs first, then the mattress step, before a single event
                        // is raised for the pair.
                        Bed_Real_CalculationData();
                        if (Sleep_Change_Event != null)
                            Sleep_Change_Event(_return);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(50);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 手環睡眠分期的試算
        /// </summary>
        private void Hand_Real_CalculationData()
        {
            #region 取得數據
            //取得 睡眠數據
            if (!double.IsNaN(_Hand_lstDataTemp[0]))
            {
                // A valid score goes into three lists: the full-session history, the sliding
                // window (trimmed to 12 below) and the 30-score staging block.
                _Hand_LstDataAll.Add(_Hand_lstDataTemp[0]);
                _Hand_lstData.Add(_Hand_lstDataTemp[0]);
                _lst_Sleep_Data.Add(_Hand_lstDataTemp[0]);
                
            }
            else
            {
                // NaN scores are stored as 100, so a missing reading counts as the maximum score
                // in every later average and in the >= 80 awaken check.
                _Hand_LstDataAll.Add(100);
                _Hand_lstData.Add(100);
                _lst_Sleep_Data.Add(100);
            }
            //取得 身體動作
            _Hand_lst_bm = _Hand_lst_bm_Temp.GetRange(0, 50);
            //移除數據
            _Hand_lstDataTemp.RemoveRange(0, 1);
            // Each call consumes exactly one score and 50 movement samples; GetRange above
            // requires at least 50 samples queued or it throws.
            _Hand_lst_bm_Temp.RemoveRange(0, 50);
            #endregion

            #region 計算出 睡眠狀態
            //判斷是否有數據
            if (_Hand_lstData.Count <= 12)
            {
                //沒有數據 : 短時計算
                if (_Hand_lstData.Count == 1)
                {
                    // On the first sample no trend can be measured, so every trend series gets a
                    // neutral 0 and the extremes reset.
                    _Max = 0;
                    _Min = 0;
                    _Max_t = 0;
                    _Min_t = 0;
                    _A.Add(0);
                    _B.Add(0);
                    _A_Mean.Add(0);
                    _B_Mean.Add(0);
                    _Change_Rate_1.Add(0);
                    _Change_Rate_2.Add(0);
                }
                else
                {
                    _Max = _Hand_lstData.Max();
                    _Min = _Hand_lstData.Min();
                    // FindIndex returns the first position of each extreme, so with repeated
                    // maxima the earliest one sets the trend direction below.
                    _Max_t = _Hand_lstData.FindIndex(item => item.Equals(_Max));
                    _Min_t = _Hand_lstData.FindIndex(item => item.Equals(_Min));
                    // _A flags a rise of more than 1 from the window's first to its last score,
                    // and _B flags a fall of more than 1; scores 40 then 42 give _A=1, _B=0.
                    _A.Add((_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0]) > 1 ? 1 : 0);
                    _B.Add((_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0]) < -1 ? -1 : 0);

                    // _A_Temp is a copy of _A, so RemoveRange here leaves _A intact.
                    _A_Temp = _A.ToList();
                    // Dropping the leading 0 added by the first sample keeps it from diluting the
                    // mean; e.g. _A=[0,1,1] gives a mean of 1.
                    _A_Temp.RemoveRange(0, 1);
                    _A_Mean.Add(_A_Temp.Average());
                    _B_Temp = _B.ToList();
                    _B_Temp.RemoveRange(0, 1);
                    _B_Mean.Add(_B_Temp.Average());

                    // The change rate fires only when the average of the stored means exceeds 0.7
                    // (1 for rising, -1 for falling).
                    _Change_Rate_1.Add(_A_Mean.Average() > 0.7 ? 1 : 0);
                    _Change_Rate_2.Add(_B_Mean.Average() < -0.7 ? -1 : 0);
                }

                // A score of exactly 70 sets neither flag, and High_A and Low_A are never both 1
                // for the same sample.
                _High_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] > 70 ? 1 : 0);
                _Low_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] < 70 ? 1 : 0);
                _High_Mean.Add(_High_A.Average());
                _Low_Mean.Add(_Low_A.Average());
            }
            else
            {
                // With the window full, the oldest score is dropped so 12 remain. _A, _B, their
                // means and the High/Low flags likewise drop one and add one, keeping their
                // lengths fixed, while the change-rate and mean series keep growing.
                _Hand_lstData.RemoveRange(0, 1);
                _Max = _Hand_lstData.Max();
                _Min = _Hand_lstData.Min();
                _Max_t = _Hand_lstData.FindIndex(item => item.Equals(_Max));
                _Min_t = _Hand_lstData.FindIndex(item => item.Equals(_Min));
                _A.Add((_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0]) > 1 ? 1 : 0);
                _B.Add((_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0]) < -1 ? -1 : 0);
                _A.RemoveRange(0, 1);
                _B.RemoveRange(0, 1);
                _A_Mean.RemoveRange(0, 1);
                _B_Mean.RemoveRange(0, 1);
                // Here the whole _A window is averaged, since its leading 0 was already trimmed on
                // the first full-window call.
                _A_Mean.Add(_A.Average());
                _B_Mean.Add(_B.Average());
                _Change_Rate_1.Add(_A_Mean.Average() > 0.7 ? 1 : 0);
                _Change_Rate_2.Add(_B_Mean.Average() < -0.7 ? -1 : 0);
                _High_A.RemoveRange(0, 1);
                _Low_A.RemoveRange(0, 1);
                _High_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] > 70 ? 1 : 0);
                _Low_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] < 70 ? 1 : 0);
                _High_Mean.Add(_High_A.Average());
                _Low_Mean.Add(_Low_A.Average());
            }

            //精神能量
            _Energy.Add(_Hand_LstDataAll.Average() >= 63 ? 1 : (_Hand_LstDataAll.Average() >= 45 ? 0 : -1));
            // The energy level uses the whole-session average: >= 63 gives 1, >= 45 gives 0,
            // anything else gives -1 (an average of 50 gives 0). The percentages are rebuilt each
            // call in the order 1, 0, -1, each rounded to 2 decimals; e.g. _Energy=[1,0,0,-1]
            // gives 25, 50, 25.
            _Energy_Percentage.Clear();
            _Energy_Percentage.Add(Math.Round((double)_Energy.Count(s => s == 1) / _Energy.Count * 100, 2));
            _Energy_Percentage.Add(Math.Round((double)_Energy.Count(s => s == 0) / _Energy.Count * 100, 2));
            _Energy_Percentage.Add(Math.Round((double)_Energy.Count(s => s == -1) / _Energy.Count * 100, 2));

            //到達與拉下
            if (_Hand_LstDataAll.Count >= _Awaken_Be_Lost_Num)
            {
                // Awaken is 1 only if each of the last _Awaken_Be_Lost_Num scores is at least 80;
                // the break stops at the first miss and leaves _Is_True false.
                for (i = 1; i <= _Awaken_Be_Lost_Num; i++)
                {
                    if (_Hand_LstDataAll[_Hand_LstDataAll.Count - i] >= 80)
                    {
                        _Is_True = true;
                    }
                    else
                    {
                        _Is_True = false;
                        break;
                    }
                }
                _Awaken.Add(_Is_True ? 1 : 0);
                // Be_Lost applies the same run rule to scores of at most 20 and records -1.
                for (i = 1; i <= _Awaken_Be_Lost_Num; i++)
                {
                    if (_Hand_LstDataAll[_Hand_LstDataAll.Count - i] <= 20)
                    {
                        _Is_True = true;
                    }
                    else
                    {
                        _Is_True = false;
                        break;
                    }
                }
                _Be_Lost.Add(_Is_True ? -1 : 0);
            }
            else
            {
                // Until the history is long enough, both flags stay 0.
                _Awaken.Add(0);
                _Be_Lost.Add(0);
            }

            //趨勢判斷
            if (_Max > 65 && _Min < 35)
            {
                // A swing across the window is needed (max above 65 and min below 35), and the
                // sign gives the direction: max after min means rising. For example, min 20 at
                // index 3 and max 80 at index 9 give +60.
                if (_Max_t > _Min_t)
                {
                    _Amplitude_Sign.Add(_Max - _Min);
                }
                else if (_Max_t == _Min_t)
                {
                    _Amplitude_Sign.Add(0);
                }
                else
                {
                    _Amplitude_Sign.Add((_Max - _Min) * -1);
                }
            }
            else
            {
                _Amplitude_Sign.Add(0);
            }

            // The wave flags fire when the latest mean of the High or Low flags exceeds 0.8. Their
            // sum is -1, 0 or 1, because both means can't exceed 0.8 at once.
            _High_Wave.Add(_High_Mean[_High_Mean.Count - 1] > 0.8 ? 1 : 0);
            _Low_Wave.Add(_Low_Mean[_Low_Mean.Count - 1] > 0.8 ? -1 : 0);
            _Low_High_Wave_Temp.Add(_High_Wave[_High_Wave.Count - 1] + _Low_Wave[_Low_Wave.Count - 1]);
            if (_Low_High_Wave_Temp.Count >= 30)
            {
                // Every 30 entries the most frequent value becomes the new wave state. With at
                // most three distinct values among 30 entries some value must repeat, so First
                // always finds a group. On a frequency tie the value that appeared first wins,
                // because groups follow first appearance and the descending sort is stable.
                int_Low_High_Wave_Temp = (from n in _Low_High_Wave_Temp.Cast<int>()
                                          group n by n into g  //g為group的運算式變數
                                          where g.Count() > 1  //where : 過濾源
                                          orderby g.Count() descending  // oderby : 排序
                                          select new
                                          {
                                              Number = g.Key,  //Key : 組合名稱
                                              Freq = g.Count()
                                          }).First().Number;

                _Low_High_Wave.Add(int_Low_High_Wave_Temp);
                _Low_High_Wave_Temp.Clear();
            }
            else
            {
                // Between blocks the last computed mode is repeated, so the series still gains one
                // entry per call.
                _Low_High_Wave.Add(int_Low_High_Wave_Temp);
            }

            #endregion

            #region 門檻值設定 + 10分鐘區分

            double double_Energy_Max = 0; //!< 能量 - 最大值
            int int_Energy = 0;  // i 最大值
            // Picks the index of the largest energy share. The strict > keeps the earlier index on
            // ties, so index 0 wins a 50/50 split with index 1.
            for (i = 0; i < _Energy_Percentage.ToArray().Length; i++)
            {
                if (_Energy_Percentage.ToArray()[i] > double_Energy_Max)
                {
                    double_Energy_Max = _Energy_Percentage.ToArray()[i];
                    int_Energy = i;
                }
            }

            // The thresholds shift with the dominant energy share. Mostly high energy (index 0)
            // widens the deep band to 0–50 and shallow to 50–70, while mostly low energy (index 2)
            // narrows them to 0–30 and 30–50.
            switch (int_Energy)
            {
                case 2:
                    _Sleep_Deep_1 = 0;
                    _Sleep_Deep_2 = 30;
                    _Sleep_Shallow_1 = 30;
                    _Sleep_Shallow_2 = 50;
                    _Sleep_Sober_Awaken_1 = 50;
                    _Sleep_Sober_Awaken_2 = 100;
                    break;
                case 1:
                    _Sleep_Deep_1 = 0;
                    _Sleep_Deep_2 = 40;
                    _Sleep_Shallow_1 = 40;
                    _Sleep_Shallow_2 = 60;
                    _Sleep_Sober_Awaken_1 = 60;
                    _Sleep_Sober_Awaken_2 = 100;
                    break;
                case 0:
                    _Sleep_Deep_1 = 0;
                    _Sleep_Deep_2 = 50;
                    _Sleep_Shallow_1 = 50;
                    _Sleep_Shallow_2 = 70;
                    _Sleep_Sober_Awaken_1 = 70;
                    _Sleep_Sober_Awaken_2 = 100;
                    break;
            }

            int temp_BM1 = 0;
            int temp_BM2 = 0;
            int temp_BM3 = 0;
            int temp_BM4 = 0;
            int temp_BM5 = 0;
            double max_BM1 = 0;
            double max_BM2 = 0;
            double max_BM3 = 0;
            double max_BM4 = 0;
            double max_BM5 = 0;
            int temp_lst_Body_Movement = 1;//0:禁止，1:翻身2，翻身4，離開床3，醒5
            int lst_Body_Movement = 1;//0:禁止，1:翻身2，翻身4，離開床3，醒5
            // The 50 samples are read as 10 groups of 5. The counters and maxima are declared
            // outside the loop, so they accumulate across groups. The level is only ever raised,
            // so each group's level is at least the previous group's.
            for (i = 0; i < 10; i++)
            {
                for (j = 0; j < 5; j++)
                {
                    if (_Hand_lst_bm[i * 5 + j].BM1 > 0)
                    {
                        temp_BM1++;
                        if (max_BM1 < _Hand_lst_bm[i * 5 + j].BM1)
                        {
                            max_BM1 = _Hand_lst_bm[i * 5 + j].BM1;
                        }
                    }
                    if (_Hand_lst_bm[i * 5 + j].BM2 > 0)
                    {
                        temp_BM2++;
                        if (max_BM2 < _Hand_lst_bm[i * 5 + j].BM2)
                        {
                            max_BM2 = _Hand_lst_bm[i * 5 + j].BM2;
                        }
                    }
                    if (_Hand_lst_bm[i * 5 + j].BM3 > 0)
                    {
                        temp_BM3++;
                        if (max_BM3 < _Hand_lst_bm[i * 5 + j].BM3)
                        {
                            max_BM3 = _Hand_lst_bm[i * 5 + j].BM3;
                        }
                    }
                    if (_Hand_lst_bm[i * 5 + j].BM4 > 0)
                    {
                        temp_BM4++;
                        if (max_BM4 < _Hand_lst_bm[i * 5 + j].BM4)
                        {
                            max_BM4 = _Hand_lst_bm[i * 5 + j].BM4;
                        }
                    }
                    if (_Hand_lst_bm[i * 5 + j].BM5 > 0)
                    {
                        temp_BM5++;
                        if (max_BM5 < _Hand_lst_bm[i * 5 + j].BM5)
                        {
                            max_BM5 = _Hand_lst_bm[i * 5 + j].BM5;
                        }
                    }
                }
                // Later checks override earlier ones, so the highest match wins: any BM2 activity
                // gives 2, two BM3 hits give 3, BM4 above 50 or BM5 above 30 gives 4, and BM5 of
                // at least 70 or three BM5 hits gives 5.
                if (max_BM2 > 0)
                {
                    temp_lst_Body_Movement = 2;
                }
                if (temp_BM3 >= 2)
                {
                    temp_lst_Body_Movement = 3;
                }
                if (max_BM4 > 50 || max_BM5 > 30)
                {
                    temp_lst_Body_Movement = 4;
                }
                if (max_BM5 >= 70 || temp_BM5 >= 3)
                {
                    temp_lst_Body_Movement = 5;
                }
                _lst_Body_Movement_Temp.Add(temp_lst_Body_Movement);//清單

            }
            // Reduces the 10 group levels to one: a level is taken when it occurs more often than
            // its threshold, and later levels override earlier ones. In mode 0, levels
            // [1,1,2,2,2,3,3,3,3,3] give 3. Modes 1 and 3 need more occurrences, and any other
            // mode leaves 1.
            switch (_Mode)
            {
                case 0:
                    if (_lst_Body_Movement_Temp.Count(s => s == 1) > 0)
                    {
                        lst_Body_Movement = 1;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 2) > 2)
                    {
                        lst_Body_Movement = 2;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 3) > 2)
                    {
                        lst_Body_Movement = 3;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 4) > 2)
                    {
                        lst_Body_Movement = 4;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 5) > 1)
                    {
                        lst_Body_Movement = 5;
                    }
                    break;
                case 1:
                case 3:
                    if (_lst_Body_Movement_Temp.Count(s => s == 1) > 0)
                    {
                        lst_Body_Movement = 1;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 2) > 5)
                    {
                        lst_Body_Movement = 2;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 3) > 5)
                    {
                        lst_Body_Movement = 3;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 4) > 3)
                    {
                        lst_Body_Movement = 4;
                    }
                    if (_lst_Body_Movement_Temp.Count(s => s == 5) > 3)
                    {
                        lst_Body_Movement = 5;
                    }
                    break;
            }

            // The group buffer is cleared on every call, while _Body_Movement_10M keeps one level
            // per call until the next stage decision.
            _lst_Body_Movement_Temp.Clear();
            _Body_Movement.Add(lst_Body_Movement);
            _Body_Movement_10M.Add(lst_Body_Movement);



            int Body_Movement_10M;
            // A stage is decided once 30 scores have gathered in the block. The block average
            // picks the base stage (0 in the deep band, 1 in the shallow band, 2 otherwise), and
            // movement counts can raise it to 3. The deep band's lower bound is inclusive and the
            // shallow band's is exclusive, so an average of 50 with a 0–50 deep band counts as
            // deep.
            if (_lst_Sleep_Data.Count >= 30)
            {
                switch (_Mode)
                {
                    case 0:
                        #region 睡眠條件 - 手環
                        if ((_Sleep_Deep_1 <= _lst_Sleep_Data.Average()) && (_lst_Sleep_Data.Average() <= _Sleep_Deep_2))
                        {
                            Body_Movement_10M = 0;
                            if (_Body_Movement_10M.Count(s => s >= 3) >= 3)
                            {
                                Body_Movement_10M = 1;
                            }
                            if (_Body_Movement_10M.Count(s => s >= 4) >= 2)
                            {
                                Body_Movement_10M = 3;
                            }
                        }
                        else if ((_Sleep_Shallow_1 < _lst_Sleep_Data.Average()) && (_lst_Sleep_Data.Average() <= _Sleep_Shallow_2))
                        {
                            Body_Movement_10M = 1;
                            if (_Body_Movement_10M.Count(s => s >= 3) >= 4)
                            {
                                Body_Movement_10M = 3;
                            }
                            if (_Body_Movement_10M.Count(s => s >= 4) >= 2)
                            {
                                Body_Movement_10M = 3;
                            }
                        }
                        else
                        {
                            if (_Body_Movement_10M.Count(s => s >= 4) >= 2 || _Body_Movement_10M.Count(s => s >= 3) >= 4)
                            {
                                Body_Movement_10M = 3;
                            }
                            else
                            {
                                Body_Movement_10M = 2;
                            }
                        }
                        break;
                    #endregion
                    case 1:
                    case 3:
                        #region 睡眠條件 - 手環 + 隨身床墊
                        if ((_Sleep_Deep_1 <= _lst_Sleep_Data.Average()) && (_lst_Sleep_Data.Average() <= _Sleep_Deep_2))
                        {
                            Body_Movement_10M = 0;
                            if (_Body_Movement_10M.Count(s => s >= 5) >= 3)
                            {
                                Body_Movement_10M = 3;
                            }
                        }
                        else if ((_Sleep_Shallow_1 < _lst_Sleep_Data.Average()) && (_lst_Sleep_Data.Average() <= _Sleep_Shallow_2))
                        {
                            Body_Movement_10M = 1;
                            if (_Body_Movement_10M.Count(s => s >= 5) >= 3)
                            {
                                Body_Movement_10M = 3;
                            }
                            // Raising a shallow-band stage to 3 needs combined counts over the
                            // movement levels, e.g. at least 4 levels of 3 or more together with
                            // at least 22 of 2 or more.
                            if ((_Body_Movement_10M.Count(s => s >= 3) >= 4 && _Body_Movement_10M.Count(s => s >= 2) >= 22) || (_Body_Movement_10M.Count(s => s >= 3) >= 5 && _Body_Movement_10M.Count(s => s >= 2) >= 26) || (_Body_Movement_10M.Count(s => s >= 5) >= 2 && _Body_Movement_10M.Count(s => s >= 2) >= 28))
                            {
                                Body_Movement_10M = 3;
                            }
                        }
                        else
                        {
                            Body_Movement_10M = 2;
                            if (_Body_Movement_10M.Count(s => s >= 5) >= 3 || _Body_Movement_10M.Count(s => s >= 4) >= 8)
                            {
                                Body_Movement_10M = 3;
                            }
                            else
                            {
                                Body_Movement_10M = 2;
                            }
                            
                        }
                        #endregion
                        break;
                    // Modes other than 0, 1 and 3 give stage 0 before the step limit below.
                    default:
                        Body_Movement_10M = 0;
                        break;
                }

                // Unless the result is 3, the stage moves at most one step up from the previous
                // one; previous 0 and new 2 give 1. Larger drops are cut to one step, or two steps
                // when coming from 3, so previous 3 and new 0 give 1.
                if (Body_Movement_10M != 3)
                {
                    if (Body_Movement_10M - _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] > 1)
                    {
                        Body_Movement_10M = _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] + 1;
                    }
                    else if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] - Body_Movement_10M > 1)
                    {
                        if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] == 3)
                        {
                            Body_Movement_10M = _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] - 2;
                        }
                        else
                        {
                            Body_Movement_10M = _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] - 1;
                        }
                    }
                }
                // After a 3 the next stage is always 1 or 3, because a 2 is also turned into 1
                // here.
                if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] == 3 && Body_Movement_10M == 2)
                {
                    Body_Movement_10M = 1;
                }
                _Hand_Sleep_Stages.Add(Body_Movement_10M);
                // Empties the block so the next decision uses 30 fresh scores; the sliding window
                // and session history stay intact.
                _lst_Sleep_Data.RemoveRange(0, _lst_Sleep_Data.Count);
                _Body_Movement_10M.Clear();
            }
            else
            {
                // Between decisions the previous stage is repeated, so _Hand_Sleep_Stages must
                // hold a seed entry before the first call.
                _Hand_Sleep_Stages.Add(_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1]);
            }

            #endregion

            #region 放入return物件
            // Copies the latest entry of each series into the shared _return; Sleep_Stages mirrors
            // the ring stage.
            _return.IsChange = false;
            _return.Amplitude_Sign = _Amplitude_Sign[_Amplitude_Sign.Count - 1];
            _return.Change_Rate_1 = _Change_Rate_1[_Change_Rate_1.Count - 1];
            _return.Change_Rate_2 = _Change_Rate_2[_Change_Rate_2.Count - 1];
            _return.Low_High_Wave = _Low_High_Wave[_Low_High_Wave.Count - 1];
            _return.High_Wave = _High_Wave[_High_Wave.Count - 1];
            _return.Low_Wave = _Low_Wave[_Low_Wave.Count - 1];
            _return.Energy = _Energy[_Energy.Count - 1];
            _return.Awaken = _Awaken[_Awaken.Count - 1];
            _return.Be_Lost = _Be_Lost[_Be_Lost.Count - 1];
            _return.Energy_Percentage = _Energy_Percentage.ToArray();
            _return.Hand_Sleep_Stages = _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1];
            _return.Sleep_Stages = _return.Hand_Sleep_Stages;
            _return.Body_Movement = _Body_Movement[_Body_Movement.Count - 1];
            #endregion
        }
    }
}
