/*
 * Advances the watch-based sleep analysis by one step per call, taking that step's data from the
 * front of the pending *_Temp lists and adding it to rolling histories kept in class fields.
 * Hand_Real_CalculationData2 keeps a 12-value window of scores, from which it derives trend,
 * high/low, amplitude, energy and awake/lost flags, and copies the newest value of each series
 * into _return. Hand_Real_CalculationData3 first checks the pending heart-rate values for the
 * off-bed and awake cases. Otherwise it consumes a smaller heart-rate slice plus SpO2 and fatigue
 * inputs, rates drowsiness, and settles a sleep stage once per 30 scores. Both feed the same
 * movement buffer, which goes to Hand_Movements every 120 kept samples, and both expect
 * _Hand_Sleep_Stages to already hold an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sleep
{
    public partial class SleepAssessment : SleepParameter
    {
        #region 手表真实数据算法
        /// <summary>
        /// 真实数据手表阴阳心梗算法
        /// </summary>
        private void Hand_Real_CalculationData2()
        {
            // A NaN score is stored as 100 in all three histories, so every later average sees a
            // number.
            if (!double.IsNaN(_Hand_lstDataTemp[0]))
            {
                //7号
                _Hand_LstDataAll.Add(_Hand_lstDataTemp[0]);
                _Hand_lstData.Add(_Hand_lstDataTemp[0]);
                _lst_Sleep_Data.Add(_Hand_lstDataTemp[0]);

            }
            else
            {
                //7号
                _Hand_LstDataAll.Add(100d);
                _Hand_lstData.Add(100d);
                _lst_Sleep_Data.Add(100d);
            }

            // Each step consumes exactly one score, 50 movement samples and 50 heart-rate samples,
            // so the pending lists must hold at least that much.
            _Hand_lst_bm_new = _Hand_lst_bm_new_Temp.GetRange(0, 50);
            _Hand_lst_hr.AddRange(_Hand_lst_hr_Temp.GetRange(0, 50));

            _Hand_lstDataTemp.RemoveRange(0, 1);
            _Hand_lst_bm_new_Temp.RemoveRange(0, 50);
            _Hand_lst_hr_Temp.RemoveRange(0, 50);

            // The first 12 steps fill the window. From the 13th step on, the else branch drops the
            // oldest value first, so _Hand_lstData stays at 12 values.
            if (_Hand_lstData.Count <= 12)
            {
                // On the very first step there is no trend yet, so every series gets a neutral 0.
                // _Max and _Min are also set to 0, which keeps the amplitude test below false.
                if (_Hand_lstData.Count == 1)
                {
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
                        _Max_t = _Hand_lstData.FindIndex(item => item.Equals(_Max));
                        _Min_t = _Hand_lstData.FindIndex(item => item.Equals(_Min));
                        // Trend flags compare the newest and oldest values in the window. For
                        // example, a window from 60 up to 62 differs by 2 > 1, so _A gets 1 and _B
                        // gets 0. A change of exactly ±1 sets neither flag.
                        _A.Add(_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0] > 1 ? 1 : 0);
                        _B.Add(_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0] < -1 ? -1 : 0);

                        // The leading 0 added on the first step is left out of these averages. For
                        // example, _A = [0,1,0] averages as [1,0] = 0.5.
                        _A_Temp = _A.ToList();
                        _A_Temp.RemoveRange(0, 1);
                        _A_Mean.Add(_A_Temp.Average());
                        _B_Temp = _B.ToList();
                        _B_Temp.RemoveRange(0, 1);
                        _B_Mean.Add(_B_Temp.Average());
                        // This averages the running averages, so a rise counts only after it has
                        // held for most of the window.
                        _Change_Rate_1.Add(_A_Mean.Average() > 0.7 ? 1 : 0);
                        _Change_Rate_2.Add(_B_Mean.Average() < -0.7 ? -1 : 0);
                }
                // A value of exactly 70 counts as neither high nor low.
                _High_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] > 70 ? 1 : 0);
                _Low_A.Add(_Hand_lstData[_Hand_lstData.Count - 1] < 70 ? 1 : 0);
                _High_Mean.Add(_High_A.Average());
                _Low_Mean.Add(_Low_A.Average());
            }
            else
            {
                _Hand_lstData.RemoveRange(0, 1);
                _Max = _Hand_lstData.Max();
                _Min = _Hand_lstData.Min();
                _Max_t = _Hand_lstData.FindIndex(item => item.Equals(_Max));
                _Min_t = _Hand_lstData.FindIndex(item => item.Equals(_Min));
                _A.Add(_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0] > 1 ? 1 : 0);
                _B.Add(_Hand_lstData[_Hand_lstData.Count - 1] - _Hand_lstData[0] < -1 ? -1 : 0);

                // Trimming one entry before each add keeps _A, _B, _A_Mean, _B_Mean, _High_A and
                // _Low_A at 12 entries, in step with the window. _Change_Rate_* and
                // _High/_Low_Mean keep growing.
                _A.RemoveRange(0, 1);
                _B.RemoveRange(0, 1);
                _A_Mean.RemoveRange(0, 1);
                _B_Mean.RemoveRange(0, 1);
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
            // Energy is graded on the average of the whole history, not the window: 63 and above
            // gives 1, 45 up to 63 gives 0, below 45 gives -1.
            _Energy.Add(_Hand_LstDataAll.Average() >= 63 ? 1 : (_Hand_LstDataAll.Average() >= 45 ? 0 : -1));
            _Energy_Percentage.Clear();
            // Percentages are stored in the order [1, 0, -1]. For example, _Energy = [1,1,0,-1]
            // gives [50, 25, 25].
            _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == 1)) / Convert.ToDouble(_Energy.Count) * 100, 2));
            _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == 0)) / Convert.ToDouble(_Energy.Count) * 100, 2));
            _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == -1)) / Convert.ToDouble(_Energy.Count) * 100, 2));
            if (_Hand_LstDataAll.Count >= _Awaken_Be_Lost_Num)
            {
                // Awaken is 1 only when each of the last _Awaken_Be_Lost_Num values is 80 or more.
                // The class-level i is reused as the counter, and the first miss breaks out of the
                // loop.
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
                for (i = 1; i <= _Awaken_Be_Lost_Num; i++)
                {
                    // Be_Lost uses the same run test with values of 20 or less, and records -1 for
                    // a full run.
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
                _Awaken.Add(0);
                _Be_Lost.Add(0);
            }
            // A swing counts only when the window spans above 65 and below 35. Its sign shows
            // order: if the max of 70 sits at index 8 and the min of 30 at index 2, the rise gives
            // +40, and the reverse order gives -40.
            if (_Max > 65 && _Min < 35)
            {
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

            #region
            // High_Wave is 1 when more than 80% of the window is above 70. Low_Wave is -1 for the
            // same share below 70. Their sum is therefore -1, 0 or 1.
            _High_Wave.Add(_High_Mean[_High_Mean.Count - 1] > 0.8 ? 1 : 0);
            _Low_Wave.Add(_Low_Mean[_Low_Mean.Count - 1] > 0.8 ? -1 : 0);
            _Low_High_Wave_Temp.Add(_High_Wave[_High_Wave.Count - 1] + _Low_Wave[_Low_Wave.Count - 1]);
            // Every 30 steps, the most frequent sum in the batch is recorded. With 30 values from
            // only three possible sums, some group always has more than one entry, so First cannot
            // fail. Ties go to the sum that appeared first, because OrderByDescending keeps input
            // order. Between batches, the last result is repeated.
            if (_Low_High_Wave_Temp.Count >= 30)
            {
                var group = Enumerable.Cast<int>(_Low_High_Wave_Temp) 
                        .GroupBy(n => n) 
                        .Where(g => g.Count() > 1)  
                        .OrderByDescending(g => g.Count())  
                        .Select(g => new { Number = g.Key, Count = g.Count() }).First(); 
                int_Low_High_Wave_Temp = group.Number; 

                _Low_High_Wave.Add(int_Low_High_Wave_Temp);

                _Low_High_Wave_Temp.Clear();
            }
            else
            {
                _Low_High_Wave.Add(int_Low_High_Wave_Temp);
            }
            double j1 = 0;
            int t1 = 0;
            // Finds the index of the largest energy percentage. Strict > keeps the earlier index
            // on a tie, so [40, 40, 20] picks 0. For example, [20, 50, 30] picks 1.
            for (i = 0; i < _Energy_Percentage.ToArray().Length; i++)
            {
                if (_Energy_Percentage.ToArray()[i] > j1)
                {
                    j1 = _Energy_Percentage.ToArray()[i];
                    t1 = i;
                }

            }
            // The more the low-energy class dominates, the lower the deep/shallow boundaries move.
            // Case 0 uses 50/70 and case 2 uses 30/50.
            switch (t1)  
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
                default:
                    break;
            }

            #endregion

            var List_BM = new List<double>();
            List_BM.AddRange(_Hand_lst_bm_new);
            // Keeps the first 2 of every 5 movement samples, that is indices 0, 1, 5, 6, 10, 11
            // and so on. The 50 samples give 20 kept values per step, so the buffer reaches
            // exactly 120 after 6 steps.
            do
            {
                _lst_Hand_BM_New.AddRange(List_BM.GetRange(0, 2));
                List_BM.RemoveRange(0, 5);
            } while (List_BM.Count > 0);


            if (_lst_Hand_BM_New.Count >= 120)
            {
                var List_BM2 = new List<double>();
                List_BM2.AddRange(_lst_Hand_BM_New);
                // A copy is passed, so Hand_Movements works on a separate list from the shared
                // buffer that is trimmed next.
                lst_BM_State_Level.Add(Hand_Movements(List_BM2));
                _lst_Hand_BM_New.RemoveRange(0, 120);
            }

            #region 6号床垫
            //lfn5
            if (_lst_Sleep_Data.Count >= 30)
            {
                // Once 30 scores are queued, each step records their average and drops the oldest,
                // giving a sliding 30-value mean.
                _lst_lfn.Add(_lst_Sleep_Data.Average());
                _lst_Sleep_Data.RemoveRange(0, 1);
            }

            #endregion


            if (_lst_lfn.Count > 0)
            {
                // Until the first 30-value mean exists, 100 is reported.
                _return.Bed_Real_Time_Complex = _lst_lfn[_lst_lfn.Count - 1];
            }
            else
            {
                _return.Bed_Real_Time_Complex = 100;
            }


            _return.IsChange = false;
            // Each result is the newest entry of its series. Hand_Sleep_Stages is not appended
            // here, so this step reports the last stage stored earlier.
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
        }

        /// <summary>
        /// 真实数据手表分期算法
        /// </summary>
        private void Hand_Real_CalculationData3()
        {
            // Counts matches over the whole pending heart-rate list. Exactly ten -1 values report
            // off-bed (-1), and exactly ten 0 values report awake (5). These branches consume no
            // data and add no stage.
            if (_Hand_lst_hr_Temp.Count(x => x == -1) == 10)  //离床
            {
                _return.Hand_Sleep_Stages = -1;
                _return.Sleep_Stages = -1;
            }
            else if (_Hand_lst_hr_Temp.Count(x => x == 0) == 10)  //清醒
            {
                _return.Hand_Sleep_Stages = 5;
                _return.Sleep_Stages = 5;
            }
            else
            {
                if (!double.IsNaN(_Hand_lstDataTemp[0]))
                {
                    _Hand_LstDataAll.Add(_Hand_lstDataTemp[0]);
                    _Hand_lstData.Add(_Hand_lstDataTemp[0]);
                    _lst_Sleep_Data.Add(_Hand_lstDataTemp[0]);

                }
                else
                {
                    _Hand_LstDataAll.Add(100d);
                    _Hand_lstData.Add(100d);
                    _lst_Sleep_Data.Add(100d);
                }

                _Hand_lst_bm_new = _Hand_lst_bm_new_Temp.GetRange(0, 50);
                // Unlike Hand_Real_CalculationData2, only 10 heart-rate values are taken per step,
                // with 10 SpO2 values and one entry from each fatigue list.
                _Hand_lst_hr.AddRange(_Hand_lst_hr_Temp.GetRange(0, 10));
                _Hand_lst_sao2.AddRange(_Hand_lst_sao2_Temp.GetRange(0, 10));

                _Hand_lst_depression.Add(_Hand_lst_depression_Temp[0]);
                _Hand_lst_visualFatigue.Add(_Hand_lst_visualFatigue_Temp[0]);
                _Hand_lst_mentalFatigue.Add(_Hand_lst_mentalFatigue_Temp[0]);

                _Hand_lstDataTemp.RemoveRange(0, 1);
                _Hand_lst_bm_new_Temp.RemoveRange(0, 50);
                _Hand_lst_hr_Temp.RemoveRange(0, 10);
                _Hand_lst_sao2_Temp.RemoveRange(0, 10);

                _Hand_lst_depression_Temp.RemoveRange(0, 1);
                _Hand_lst_visualFatigue_Temp.RemoveRange(0, 1);
                _Hand_lst_mentalFatigue_Temp.RemoveRange(0, 1);

                _Energy.Add(_Hand_LstDataAll.Average() >= 63 ? 1 : (_Hand_LstDataAll.Average() >= 45 ? 0 : -1));
                _Energy_Percentage.Clear();

                // After 30 steps, the percentages cover only the last 30 energy grades. For
                // example, 12 ones, 15 zeros and 3 minus-ones give [40, 50, 10].
                if (_Energy.Count >= 30)
                {
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.GetRange(_Energy.Count - 30, 30).Count(s => s == 1)) / Convert.ToDouble(30) * 100, 2));
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.GetRange(_Energy.Count - 30, 30).Count(s => s == 0)) / Convert.ToDouble(30) * 100, 2));
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.GetRange(_Energy.Count - 30, 30).Count(s => s == -1)) / Convert.ToDouble(30) * 100, 2));
                }
                else
                {
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == 1)) / Convert.ToDouble(_Energy.Count) * 100, 2));
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == 0)) / Convert.ToDouble(_Energy.Count) * 100, 2));
                    _Energy_Percentage.Add(Math.Round(Convert.ToDouble(_Energy.Count(s => s == -1)) / Convert.ToDouble(_Energy.Count) * 100, 2));
                }

                double j2 = 0;
                int t2 = 0;
                for (i = 0; i < _Energy_Percentage.ToArray().Length; i++)
                {
                    if (_Energy_Percentage.ToArray()[i] > j2)
                    {
                        j2 = _Energy_Percentage.ToArray()[i];
                        t2 = i;
                    }

                }
                // These bands sit lower and wider than in Hand_Real_CalculationData2. For example,
                // case 1 gives deep 0–35, shallow 35–65 and awake 65–100.
                switch (t2)  
                {
                    case 2:
                        _Sleep_Deep_1 = 0;
                        _Sleep_Deep_2 = 25;
                        _Sleep_Shallow_1 = 25;
                        _Sleep_Shallow_2 = 50;
                        _Sleep_Sober_Awaken_1 = 50;
                        _Sleep_Sober_Awaken_2 = 100;
                        break;
                    case 1:
                        _Sleep_Deep_1 = 0;
                        _Sleep_Deep_2 = 35;
                        _Sleep_Shallow_1 = 35;
                        _Sleep_Shallow_2 = 65;
                        _Sleep_Sober_Awaken_1 = 65;
                        _Sleep_Sober_Awaken_2 = 100;
                        break;
                    case 0:
                        _Sleep_Deep_1 = 0;
                        _Sleep_Deep_2 = 45;
                        _Sleep_Shallow_1 = 45;
                        _Sleep_Shallow_2 = 75;
                        _Sleep_Sober_Awaken_1 = 75;
                        _Sleep_Sober_Awaken_2 = 100;
                        break;
                    default:
                        break;
                }

                var List_BM = new List<double>();

                List_BM.AddRange(_Hand_lst_bm_new);
                do
                {
                    _lst_Hand_BM_New.AddRange(List_BM.GetRange(0, 2));
                    List_BM.RemoveRange(0, 5);
                } while (List_BM.Count > 0);

                if (_lst_Hand_BM_New.Count >= 120)
                {
                    var List_BM2 = new List<double>();
                    List_BM2.AddRange(_lst_Hand_BM_New);
                    lst_BM_State_Level.Add(Hand_Movements(List_BM2));
                    _lst_Hand_BM_New.RemoveRange(0, 120);
                }

                // t3 stays 0 unless a later rule changes it. A mode without a rule therefore
                // records stage 0.
                int t3 = 0;
                #region 疲劳
                // Drowsiness is rated only on steps where both list counts are multiples of
                // _Windows_Drowsiness_Num. It counts steps in that window where depression is at
                // least 1 and mental fatigue equals 1, skipping null entries.
                if (_Hand_lst_depression.Count % _Windows_Drowsiness_Num == 0 && _Hand_lst_mentalFatigue.Count % _Windows_Drowsiness_Num == 0)
                {
                    int Dro_Count = 0;
                    int Dro_true = 0;
                    for (i = 0; i < _Windows_Drowsiness_Num; i++)
                    {
                        if (_Hand_lst_depression[_Hand_lst_depression.Count - i - 1] != null && _Hand_lst_mentalFatigue[_Hand_lst_mentalFatigue.Count - i - 1] != null)
                        {
                            if (_Hand_lst_depression[_Hand_lst_depression.Count - i - 1] >= 1 && _Hand_lst_mentalFatigue[_Hand_lst_mentalFatigue.Count - i - 1] == 1)
                            {
                                Dro_Count += 1;
                            }
                        }
                    }
                    // Counts of 1–2 map to level 1, 3–4 to level 2 and 5–6 to level 3. Any other
                    // count stays 0. Only levels 2 and 3 are stored, so a count of 3 stores 2 and
                    // a count of 2 stores 0.
                    if (Dro_Count > 0 && Dro_Count <= 2)
                    {
                        Dro_true = 1;
                    }
                    else if (Dro_Count > 2 && Dro_Count <= 4)
                    {
                        Dro_true = 2;
                    }
                    else if (Dro_Count > 4 && Dro_Count <= 6)
                    {
                        Dro_true = 3;
                    }
                    switch (Dro_true)
                    {
                        case 2:
                        case 3:
                            _lst_Drowsiness.Add(Dro_true);
                            break;
                        default:
                            _lst_Drowsiness.Add(0);
                            break;
                    }
                }
                    
                #endregion

                // A stage is settled once per 30 scores. The list is then emptied, so the next
                // stage comes 30 steps later rather than sliding.
                if (_lst_Sleep_Data.Count >= 30)
                {

                    // In the first 180 scores, before drowsiness has been flagged: two or more of
                    // the last five drowsiness levels at 2 or above set stage 2 once and raise
                    // is_Drowsiness. Otherwise stage 4 is set. Either result skips the mode rules.
                    if(_Hand_LstDataAll.Count <= 180 && !is_Drowsiness)
                    {
                        if(_lst_Drowsiness.GetRange(_lst_Drowsiness.Count - 5, 5).Count(x=>x >=2)>=2)
                        {
                            is_Drowsiness = true;
                            t3 = 2;
                        }
                        else
                        {
                            t3 = 4;
                        }
                    }
                    if (t3 == 0)
                    {
                        // Only modes 1 and 3 classify the 30-score average. Mode 0 and any other
                        // mode keep t3 at 0.
                        switch (_Mode)
                        {
                            case 0:
                                break;
                            case 1:
                            case 3:
                                #region  MODE 1  3
                                // The deep bound is inclusive at both ends. For example, with the
                                // case-1 bands an average of 35 is deep (0) and 50 is shallow (1).
                                // Anything above the shallow band, or below 0, becomes 3.
                                if (_Sleep_Deep_1 <= _lst_Sleep_Data.Average() && _lst_Sleep_Data.Average() <= _Sleep_Deep_2)
                                {
                                    t3 = 0;
                                }
                                else if (_Sleep_Shallow_1 < _lst_Sleep_Data.Average() && _lst_Sleep_Data.Average() <= _Sleep_Shallow_2)
                                {
                                    t3 = 1;
                                }
                                else
                                {
                                    t3 = 3;
                                }
                                // These rules smooth against the previous stage and run in order.
                                // A previous 3 stops a direct drop to 0. A previous 2 turns 0 or 3
                                // into 1. A previous 4 turns 0, 1 or 3 into 2.
                                if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] == 3 && t3 == 0)
                                {
                                    t3 = 1;
                                }
                                if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] == 2 && (t3 == 3 || t3 == 0))
                                {
                                    t3 = 1;
                                }
                                if (_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1] == 4 && (t3 == 1 || t3 == 3 || t3 == 0))
                                {
                                    t3 = 2;
                                }
                                // Movement overrides use the last five movement levels. Four or
                                // more at 2–5 lift a deep result to 1. Four or more at 4–5 then
                                // force 4, even over earlier rules.
                                if (t3 == 0 && (lst_BM_State_Level.GetRange(lst_BM_State_Level.Count - 5, 5).Count(x => x >= 2 && x <= 5) >= 4))
                                {
                                    t3 = 1;
                                }
                                if (lst_BM_State_Level.GetRange(lst_BM_State_Level.Count - 5, 5).Count(x => x >= 4 && x <= 5) >= 4)
                                {
                                    t3 = 4;
                                }
                                #endregion
                                break;
                            default:
                                break;
                        }
                    }
                    _Hand_Sleep_Stages.Add(t3);

                    _lst_Sleep_Data.RemoveRange(0, _lst_Sleep_Data.Count);
                }
                else
                {
                    // Between decisions, the previous stage is repeated so the series grows by one
                    // entry each step.
                    _Hand_Sleep_Stages.Add(_Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1]);
                }
                _return.Hand_Sleep_Stages = _Hand_Sleep_Stages[_Hand_Sleep_Stages.Count - 1];
                _return.Sleep_Stages = _return.Hand_Sleep_Stages;
            }

            // This path does not compute the wave, trend, energy and awake indicators, so they are
            // reported as 0, even though _Energy was updated above.
            _return.IsChange = false;
            _return.Amplitude_Sign = 0;
            _return.Change_Rate_1 = 0;
            _return.Change_Rate_2 = 0;
            _return.Low_High_Wave = 0;
            _return.High_Wave = 0;
            _return.Low_Wave = 0;
            _return.Energy = 0;
            _return.Awaken = 0;
            _return.Be_Lost = 0;
        }
        #endregion

        /// <summary>
        /// 辅助算法判断
        /// </summary>
        private void Hand_Auxiliary_CalculationData()
        {

        }

    }
}
