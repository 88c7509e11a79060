/*
 * Turns each 10-second block of bed-sensor samples into a sleep stage plus lists of detected
 * events. Every call takes the first 50 values from four queued signal lists (the _Bed_lst_*_temp
 * lists for hr, br, bm and bs). When at least 40 of the block's heart-rate values are -1 or 0, the
 * block is treated as dropout or empty bed. Otherwise the block is fed to streaming detectors for
 * turn-overs, body movements, coughs, fast and slow heart rate, and to breathing averages,
 * movement counts, a one-time baseline and a staging rule run on 1500-sample windows. The
 * detectors keep open-episode flags, partial buffers and sample counters in class fields between
 * calls, so blocks must arrive in stream order, and each stage decision depends on the stages
 * already appended to _Bed_Sleep_Stages. Results go out through _return, and any exception is
 * caught and reported as text in its ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sleep
{
    /// <summary>
    /// 多参数睡眠评估【Sleep Assessment】
    /// </summary>
    public partial class SleepAssessment : SleepParameter
    {
        #region   床上实时数据计算

        /// <summary>
        /// 床上实时数据计算
        /// </summary>
        private void Bed_Real_CalculationData()
        {
            // Every step below expects each of the four _temp lists to hold at least 50 samples;
            // with fewer, GetRange throws and the catch at the end reports the exception instead
            // of producing a stage. The lists are consumed from the front, so any samples beyond
            // the first 50 stay queued for the next call.
            try
            {
                #region   异常数据检测

                // A block counts as dropout when at least 40 of its 50 heart-rate values (80
                // percent) are -1, and as empty bed when at least 40 are 0. Since 40 plus 40
                // exceeds 50, both counts cannot reach the threshold in the same block, so at most
                // one of the two branches below applies. Only the heart-rate signal decides this;
                // the other three signals are archived without being checked.
                int errorNum = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == -1);
                int nobodyNum = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == 0);
                var resultTas = _Bed_lst_hr_temp.GetRange(0, 50).Distinct().ToList();
                if (errorNum >= 40 || nobodyNum >= 40)
                {
                    #region   无人和异常
                    if (errorNum >= 40)
                    {
                        // Saves the stage that was active before the dropout so the in-bed branch
                        // can restore it when data returns. When the previous block was already
                        // -1, the saved value is kept rather than overwritten with -1, so a run of
                        // several dropout blocks still restores the stage from before the first
                        // one.
                        _Now_Sleep_Bed_Stages_Interrupt = _Now_Sleep_Bed_Stages == -1 ? _Now_Sleep_Bed_Stages_Interrupt : _Now_Sleep_Bed_Stages;
                        _Now_Sleep_Bed_Stages = -1;
                    }
                    if (nobodyNum >= 40)
                    {
                        // Stage 5 marks an empty bed; on the next in-bed block it is turned into 4
                        // rather than restored, unlike the dropout stage.
                        _Now_Sleep_Bed_Stages = 5;
                    }

                    // The dropout or empty stage is appended once per block, so _Bed_Sleep_Stages
                    // keeps one entry per 50-sample call, the same pace as the in-bed branch. The
                    // raw samples still go to the _all archive lists, so these -1 or 0 values also
                    // enter the baseline averages computed from those lists.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));

                    // No detection runs on this block, but each detector's sample counter still
                    // advances by 50, so timestamps produced later match the stream position. The
                    // per-call event lists and the detector buffers are emptied, so no event is
                    // reported for this block and the next in-bed block is scanned from new
                    // samples.
                    lngAllNum_Bs += 50;
                    lngAllNum_Bm += 50;
                    lngAllNum_Cough += 50;
                    _Bed_Turn_Overs.Clear();
                    _Bed_Body_Movement.Clear();
                    _Bed_Cough.Clear();
                    _Bed_lst_Turn_Over_Bs.Clear();
                    _Bed_lst_Body_Movement_Bm.Clear();
                    _Bed_lst_Cough_Bs.Clear();
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;
                    _return.Bed_Body_Movement = _Bed_Body_Movement;
                    _return.Bed_Cough = _Bed_Cough;

                    // The heart-rate event counters advance by the same 50 samples, and their
                    // pending buffers are emptied together with the per-call result lists.
                    lngAllNum_Sinus_Tachycardia += 50;
                    lngAllNum_Sinus_Bradycardia += 50;
                    _Bed_Sinus_Tachycardia.Clear();
                    _Bed_Sinus_Bradycardia.Clear();
                    _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;

                    // Drops the processed block from the input queues. This must come after every
                    // GetRange above, because they all read indexes 0 to 49.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);

                    // Emptying the staging window lists means a 1500-sample staging window only
                    // fills after 30 consecutive in-bed blocks; any dropout or empty block starts
                    // it over.
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];
                    _Bed_lst_hr.Clear();
                    _Bed_lst_br.Clear();
                    _Bed_lst_bm.Clear();
                    _Bed_lst_bs.Clear();
                    #endregion
                }
                else
                {
                    #region   在床上的情况
                    // Leaving an empty bed resumes as awake (4), while returning from dropout
                    // restores the stage saved in _Now_Sleep_Bed_Stages_Interrupt. These
                    // adjustments change only the held stage; the window-based staging below may
                    // replace it later.
                    if (_Now_Sleep_Bed_Stages == 5)
                    {
                        _Now_Sleep_Bed_Stages = 4;
                    }
                    if (_Now_Sleep_Bed_Stages == -1)
                    {
                        _Now_Sleep_Bed_Stages = _Now_Sleep_Bed_Stages_Interrupt;
                    }
                    #region   基础数据转移

                    // The same 50 samples are copied into three kinds of lists. The _all archive
                    // only grows and feeds the baseline. The staging window is cleared after each
                    // evaluation. The per-detector buffers are consumed by the loops below at
                    // their own pace.
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));

                    _Bed_lst_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));


                    // The bs signal feeds two separate buffers, one for turn-overs and one for
                    // coughs, so both detectors see every sample and each can consume it
                    // independently.
                    _Bed_lst_Turn_Over_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    _Bed_lst_Body_Movement_Bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_Cough_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));


                    // Heart rate likewise goes into two buffers, so fast and slow heart-rate
                    // detection each keep their own position and counter.
                    _Bed_lst_Sinus_Tachycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_Sinus_Bradycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));

                    // Removes the block from the input queues only after all copies have been
                    // made.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);
                    #endregion

                    #region   体动计算数据处理
                    // The turn-over detector treats a run of positive bs samples ending at a zero
                    // as one episode. ib_Forjz stops the loop when an episode has started but its
                    // closing zero is not yet in the buffer. The partial episode then stays at the
                    // front of the buffer, and is_Start_Turn_Over carries the open state to the
                    // next call.
                    int i, j, icheck;
                    i = j = icheck = 0;
                    bool ib_Forjz = false;
                    double dou_Turn_Over_Max = 0;
                    _Bed_Turn_Overs.Clear();
                    // The loop works only while at least 50 samples are buffered, so shorter
                    // remainders wait for the next call's block.
                    do
                    {
                        if (_Bed_lst_Turn_Over_Bs.Count >= 50)
                        {
                            #region   体动数据处理
                            // j is the offset of the first positive sample; all samples before it
                            // are quiet and are added to lngAllNum_Bs before being dropped.
                            j = _Bed_lst_Turn_Over_Bs.FindIndex(t => t > 0);
                            if (j != -1)
                            {
                                if (!is_Start_Turn_Over)
                                {
                                    #region   体动开始
                                    is_Start_Turn_Over = true;
                                    lngAllNum_Bs = lngAllNum_Bs + j;
                                    _Bed_lst_Turn_Over_Bs.RemoveRange(0, j);
                                    // After the leading samples are removed, element 0 is
                                    // positive, so any zero found here is at index 1 or later and
                                    // the episode range used below is never empty.
                                    icheck = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (icheck != -1)
                                    {
                                        #region   体动结束
                                        is_Start_Turn_Over = false;
                                        // The episode's peak decides both whether an event is
                                        // emitted and its level: 1500 to under 2200 gives level 1,
                                        // 2200 to under 3000 gives level 2, and 3000 or more gives
                                        // level 3. For example, a buffer starting [0, 0, 1600,
                                        // 2500, 0] gives j = 2, icheck = 2, a peak of 2500 and a
                                        // level 2 turn-over; lngAllNum_Bs advances by 2 before the
                                        // stamp and by 2 more after it.
                                        dou_Turn_Over_Max = _Bed_lst_Turn_Over_Bs.GetRange(0, icheck).Max();
                                        if (dou_Turn_Over_Max >= 1500)
                                        {
                                            //产生体动信号
                                            Bed_Turn_Over btno = new Bed_Turn_Over();
                                            // The timestamp is the sample counter divided by 5
                                            // plus _RestartTimeSpan_Correct, so 5 samples count as
                                            // one second; at this point the counter points at the
                                            // episode's first positive sample.
                                            btno.Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct);
                                            if (dou_Turn_Over_Max >= 1500 && dou_Turn_Over_Max < 2200)
                                            {
                                                btno.Turn_Over_Level = 1;
                                            }
                                            else if (dou_Turn_Over_Max >= 2200 && dou_Turn_Over_Max < 3000)
                                            {
                                                btno.Turn_Over_Level = 2;
                                            }
                                            else if (dou_Turn_Over_Max >= 3000)
                                            {
                                                btno.Turn_Over_Level = 3;
                                            }
                                            _Bed_Turn_Overs.Add(btno);
                                        }

                                        // The episode samples are counted and consumed, which
                                        // leaves the closing zero at the front for the next
                                        // iteration.
                                        lngAllNum_Bs = lngAllNum_Bs + icheck;
                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        // No zero yet, so the episode stays open and the loop
                                        // stops; it is finished when more samples arrive.
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region   体动结束
                                    // An episode left open by an earlier call still has its
                                    // samples at the front of the buffer, so the counter still
                                    // points at where it began. icheck is 0 only when the buffer
                                    // now starts with a zero; the guard below then uses a peak of
                                    // 0, which is under 1500 and emits nothing.
                                    icheck = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (icheck != -1)
                                    {
                                        #region   体动结束
                                        is_Start_Turn_Over = false;
                                        dou_Turn_Over_Max = icheck > 0 ? _Bed_lst_Turn_Over_Bs.GetRange(0, icheck).Max() : 0;
                                        if (dou_Turn_Over_Max >= 1500)
                                        {
                                            //产生体动信号
                                            Bed_Turn_Over btno = new Bed_Turn_Over();
                                            btno.Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct);
                                            if (dou_Turn_Over_Max >= 1500 && dou_Turn_Over_Max < 2200)
                                            {
                                                btno.Turn_Over_Level = 1;
                                            }
                                            else if (dou_Turn_Over_Max >= 2200 && dou_Turn_Over_Max < 3000)
                                            {
                                                btno.Turn_Over_Level = 2;
                                            }
                                            else if (dou_Turn_Over_Max >= 3000)
                                            {
                                                btno.Turn_Over_Level = 3;
                                            }
                                            _Bed_Turn_Overs.Add(btno);
                                        }

                                        lngAllNum_Bs = lngAllNum_Bs + icheck;
                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // A buffer with no positive sample is counted and consumed whole.
                                lngAllNum_Bs = lngAllNum_Bs + _Bed_lst_Turn_Over_Bs.Count;
                                _Bed_lst_Turn_Over_Bs.Clear();
                            }
                            #endregion
                        }
                    } while (_Bed_lst_Turn_Over_Bs.Count >= 50 && !ib_Forjz);
                    // Publishes the turn-overs found in this call. The list is cleared at the
                    // start of the next call, and below it is also emptied when a cough is found
                    // in this call.
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;

                    // The body-movement detector reads the bm signal as alternating rises and
                    // falls. is_Start_Body_Movement is true while the signal is rising,
                    // dou_Body_Movement_Top holds the last peak, and dou_Body_Movement_Bottom_1
                    // holds the trough before that peak. All of these are class fields, so a rise
                    // or fall can span several calls.
                    double dou_Body_Movement = 0;
                    j = icheck = 0;
                    ib_Forjz = false;
                    _Bed_Body_Movement.Clear();
                    do
                    {
                        if (_Bed_lst_Body_Movement_Bm.Count >= 50)
                        {
                            #region   体动数据处理
                            if (!is_Start_Body_Movement)
                            {
                                #region   身上体动开始
                                // Searches for the first point where the signal starts to rise;
                                // the sample at i is the trough that ends the previous fall.
                                for (i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] < _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = true;
                                        j = i + 1;

                                        // Once a peak has been recorded, each new rise closes one
                                        // swing, whose size is the last peak minus the trough that
                                        // came before that peak. For example, a trough of 200
                                        // followed by a peak of 900 gives 700, a level 1 movement
                                        // (300 to under 800); 800 to under 1200 gives level 2, and
                                        // 1200 or more gives level 3. The new trough then becomes
                                        // the base for the next swing.
                                        if (is_Body_Movement_Second)
                                        {
                                            #region   体动计算

                                            dou_Body_Movement_Bottom_2 = _Bed_lst_Body_Movement_Bm[i];
                                            dou_Body_Movement = dou_Body_Movement_Top - dou_Body_Movement_Bottom_1;

                                            if (dou_Body_Movement >= 300)
                                            {
                                                //产生体动信号
                                                Bed_Body_Movement bodyMovement = new Bed_Body_Movement();

                                                // The stamp uses the counter before this rise's
                                                // samples are counted. That position is the sample
                                                // right after the recorded peak, where the last
                                                // consumption stopped.
                                                bodyMovement.Body_Movement_Time = TimeSpan.FromSeconds(lngAllNum_Bm / 5 + _RestartTimeSpan_Correct);

                                                if (dou_Body_Movement >= 300 && dou_Body_Movement < 800)
                                                {
                                                    bodyMovement.Body_Movement_Level = 1;
                                                }
                                                else if (dou_Body_Movement >= 800 && dou_Body_Movement < 1200)
                                                {
                                                    bodyMovement.Body_Movement_Level = 2;
                                                }
                                                else if (dou_Body_Movement >= 1200)
                                                {
                                                    bodyMovement.Body_Movement_Level = 3;
                                                }
                                                _Bed_Body_Movement.Add(bodyMovement);
                                            }
                                            dou_Body_Movement_Bottom_1 = dou_Body_Movement_Bottom_2;
                                            is_Body_Movement_Second = false;
                                            #endregion

                                            // Consumes samples up to the start of the rise, so the
                                            // next search for a fall begins at the rising sample.
                                            lngAllNum_Bm = lngAllNum_Bm + j;
                                            _Bed_lst_Body_Movement_Bm.RemoveRange(0, j);
                                            break;
                                        }
                                        else
                                        {
                                            #region   第一次检测到身上体动

                                            // The very first rise only records its trough; no
                                            // swing can be measured until a peak has followed it.
                                            dou_Body_Movement_Bottom_1 = _Bed_lst_Body_Movement_Bm[i];

                                            #endregion

                                            lngAllNum_Bm = lngAllNum_Bm + j;
                                            _Bed_lst_Body_Movement_Bm.RemoveRange(0, j);
                                            break;
                                        }
                                    }
                                }
                                // When there is no rise anywhere in the buffer, nothing is
                                // consumed; the loop stops, and the next call rescans these
                                // samples together with the new block.
                                if (!is_Start_Body_Movement)
                                {
                                    ib_Forjz = true;
                                }
                                #endregion
                            }
                            else
                            {
                                #region   身上体动结束
                                // While the signal is rising, the first drop marks the peak at i.
                                // Recording it and setting is_Body_Movement_Second lets the next
                                // rise measure the swing.
                                for (i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] > _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = false;
                                        icheck = i + 1;
                                        is_Body_Movement_Second = true;
                                        dou_Body_Movement_Top = _Bed_lst_Body_Movement_Bm[i];
                                        lngAllNum_Bm = lngAllNum_Bm + icheck;
                                        _Bed_lst_Body_Movement_Bm.RemoveRange(0, icheck);
                                        break;
                                    }
                                }
                                // No drop found, so the rise continues into the next call and the
                                // buffer is kept.
                                if (is_Start_Body_Movement)
                                {
                                    ib_Forjz = true;
                                }
                                #endregion
                            }
                            #endregion
                        }
                    } while (_Bed_lst_Body_Movement_Bm.Count >= 50 && !ib_Forjz);
                    // The list handed out holds only the movements found in this call.
                    _return.Bed_Body_Movement = _Bed_Body_Movement;
                    #endregion

                    #region   咳嗽计算数据处理
                    // Cough detection frames episodes on the bs signal the same way as turn-overs.
                    // Inside each episode whose peak is at least 1500, it then looks for plateaus:
                    // consecutive pairs of samples that both lie between 1000 and 3500 and differ
                    // by at most 50. A run of two or more such pairs counts as one plateau in ip.
                    i = j = icheck = 0;
                    int ip = 0;
                    int i_Peak_Num = 0;
                    ib_Forjz = false;
                    double dou_Cough_Max = 0;
                    double dou_Peak_Thr = 1000;
                    double dou_Peak_Min = 3500;
                    double dou_FangCha_Peak = 50;
                    _Bed_Cough.Clear();
                    do
                    {
                        if (_Bed_lst_Cough_Bs.Count >= 50)
                        {
                            #region   咳嗽数据处理
                            j = _Bed_lst_Cough_Bs.FindIndex(t => t > 0);
                            if (j != -1)
                            {
                                if (!is_Start_Cough)
                                {
                                    #region   咳嗽开始
                                    is_Start_Cough = true;
                                    lngAllNum_Cough = lngAllNum_Cough + j;
                                    _Bed_lst_Cough_Bs.RemoveRange(0, j);
                                    icheck = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (icheck != -1)
                                    {
                                        #region   咳嗽结束
                                        is_Start_Cough = false;
                                        dou_Cough_Max = _Bed_lst_Cough_Bs.GetRange(0, icheck).Max();
                                        if (dou_Cough_Max >= 1500)
                                        {
                                            #region   咳嗽峰值处理
                                            ip = 0;

                                            // The scan compares each pair (i, i+1) inside the
                                            // episode, covering indexes 0 to icheck-1 and
                                            // excluding the closing zero. For an episode [1200,
                                            // 1210, 1220, 2000, 1500, 1520, 1540], the first two
                                            // pairs build a run of 2. The pair 1220, 2000 differs
                                            // by 780, which closes that run, so ip becomes 1. The
                                            // pair 2000, 1500 only resets the run. The last two
                                            // pairs build a new run of 2, which the check after
                                            // the loop turns into ip = 2.
                                            for (i = 0; i < icheck - 1; i++)
                                            {
                                                if (dou_Peak_Thr <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= dou_Peak_Min && dou_Peak_Thr <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= dou_Peak_Min)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= dou_FangCha_Peak)
                                                    {
                                                        i_Peak_Num++;
                                                    }
                                                    else
                                                    {
                                                        if (i_Peak_Num >= 2)
                                                        {
                                                            ip++;
                                                        }
                                                        i_Peak_Num = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (i_Peak_Num >= 2)
                                                    {
                                                        ip++;
                                                    }
                                                    i_Peak_Num = 0;
                                                }
                                            }
                                            if (i_Peak_Num >= 2)
                                            {
                                                ip++;
                                            }
                                            // Resetting after the loop keeps a run from one
                                            // episode from carrying into the next.
                                            i_Peak_Num = 0;
                                            #endregion

                                            // Two plateaus give level 1, three give level 2, and
                                            // four or more give level 3, but only level 3 coughs
                                            // are added, so an episode needs at least four
                                            // plateaus to be reported. The end time is the counter
                                            // plus the episode length, divided by 5.
                                            if (ip >= 2)
                                            {
                                                Bed_Cough bcno = new Bed_Cough();
                                                bcno.Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct);
                                                bcno.Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + icheck) / 5 + _RestartTimeSpan_Correct);
                                                if (ip == 2)
                                                {
                                                    bcno.Cough_Level = 1;
                                                }
                                                else if (ip == 3)
                                                {
                                                    bcno.Cough_Level = 2;
                                                }
                                                else if (ip >= 4)
                                                {
                                                    bcno.Cough_Level = 3;
                                                }

                                                //产生咳嗽信号
                                                if (bcno.Cough_Level == 3)
                                                {
                                                    _Bed_Cough.Add(bcno);
                                                }
                                            }
                                        }

                                        // Consumes the episode whether or not a cough was emitted,
                                        // leaving the closing zero at the front.
                                        lngAllNum_Cough = lngAllNum_Cough + icheck;

                                        _Bed_lst_Cough_Bs.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        // The cough episode has no end yet; it waits, with
                                        // is_Start_Cough set, for more samples.
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region   咳嗽结束
                                    // Same continuation as for turn-overs: the open episode's
                                    // samples are still at the front, so the counter marks its
                                    // start. icheck can be 0 only when the buffer starts with a
                                    // zero, and the guard then skips the plateau scan.
                                    icheck = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (icheck != -1)
                                    {
                                        #region   咳嗽结束
                                        is_Start_Cough = false;
                                        dou_Cough_Max = icheck > 0 ? _Bed_lst_Cough_Bs.GetRange(0, icheck).Max() : 0;
                                        if (dou_Cough_Max >= 1500)
                                        {
                                            #region   咳嗽峰值处理
                                            ip = 0;

                                            for (i = 0; i < icheck - 1; i++)
                                            {
                                                if (dou_Peak_Thr <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= dou_Peak_Min && dou_Peak_Thr <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= dou_Peak_Min)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= dou_FangCha_Peak)
                                                    {
                                                        i_Peak_Num++;
                                                    }
                                                    else
                                                    {
                                                        if (i_Peak_Num >= 2)
                                                        {
                                                            ip++;
                                                        }
                                                        i_Peak_Num = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (i_Peak_Num >= 2)
                                                    {
                                                        ip++;
                                                    }
                                                    i_Peak_Num = 0;
                                                }
                                            }
                                            if (i_Peak_Num >= 2)
                                            {
                                                ip++;
                                            }
                                            i_Peak_Num = 0;
                                            #endregion

                                            if (ip >= 2)
                                            {
                                                Bed_Cough bcno = new Bed_Cough();
                                                bcno.Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct);
                                                bcno.Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + icheck) / 5 + _RestartTimeSpan_Correct);
                                                if (ip == 2)
                                                {
                                                    bcno.Cough_Level = 1;
                                                }
                                                else if (ip == 3)
                                                {
                                                    bcno.Cough_Level = 2;
                                                }
                                                else if (ip >= 4)
                                                {
                                                    bcno.Cough_Level = 3;
                                                }

                                                //产生咳嗽信号
                                                if (bcno.Cough_Level == 3)
                                                {
                                                    _Bed_Cough.Add(bcno);
                                                }
                                            }
                                        }

                                        lngAllNum_Cough = lngAllNum_Cough + icheck;

                                        _Bed_lst_Cough_Bs.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // No positive sample in the buffer, so it is counted and
                                // discarded.
                                lngAllNum_Cough = lngAllNum_Cough + _Bed_lst_Cough_Bs.Count;
                                _Bed_lst_Cough_Bs.Clear();
                            }
                            #endregion
                        }
                    } while (_Bed_lst_Cough_Bs.Count >= 50 && !ib_Forjz);

                    _return.Bed_Cough = _Bed_Cough;
                    // When this call found any cough, the turn-overs from the same call are
                    // dropped before the running totals are updated, so they do not reach
                    // _lst_Bed_Turn_Over_ALL. The _ALL lists accumulate events across calls, while
                    // the per-call lists are rebuilt each time.
                    if (_Bed_Cough.Count > 0)
                    {
                        _Bed_Turn_Overs.Clear();
                        _lst_Bed_Coughs_ALL.AddRange(_Bed_Cough);
                    }
                    if (_Bed_Body_Movement.Count > 0)
                    {
                        _lst_Bed_Body_Movement_ALL.AddRange(_Bed_Body_Movement);
                    }
                    if (_Bed_Turn_Overs.Count > 0)
                    {
                        _lst_Bed_Turn_Over_ALL.AddRange(_Bed_Turn_Overs);
                    }
                    #endregion

                    #region   呼吸均值计算
                    // The window grows by 50 per call and is cleared at 1500, so this runs when it
                    // holds 300, 600, 900, 1200 or 1500 samples. It averages the newest 300
                    // samples, which is 60 seconds at 5 samples per second. It runs before the
                    // staging step empties the window.
                    if (_Bed_lst_br.Count >= 300 && _Bed_lst_br.Count % 300 == 0)
                    {
                        _return.Bed_Br_Ave = Math.Round(_Bed_lst_br.GetRange(_Bed_lst_br.Count - 300, 300).Average(), 2);
                    }
                    #endregion

                    #region   体动次数计算
                    // Counts peaks in the newest 50 samples. A falling step from a value above
                    // 1000 counts once; further falls are ignored until a non-falling step among
                    // values above 500 rearms the count. Values at or below 500 neither count nor
                    // rearm. For [600, 1200, 1100, 900, 1300, 800] the result is 2, one peak at
                    // 1200 and one at 1300.
                    i = 0;
                    j = 0;
                    ib_Forjz = false;
                    // The window is filled in steps of 50 and cleared whole, so once it starts
                    // empty the modulo test passes on each in-bed call.
                    if (_Bed_lst_bm.Count >= 50 && _Bed_lst_bm.Count % 50 == 0)
                    {
                        List<double> lst = new List<double>();
                        lst = _Bed_lst_bm.GetRange(_Bed_lst_bm.Count - 50, 50);
                        for (i = 0; i < lst.Count - 1; i++)
                        {
                            if (lst[i] > 500D)
                            {
                                if (lst[i] > lst[i + 1])
                                {
                                    if (!ib_Forjz)
                                    {
                                        if (lst[i] > 1000)
                                        {
                                            ib_Forjz = true;
                                            j++;
                                        }
                                    }
                                }
                                else
                                {
                                    ib_Forjz = false;
                                }
                            }
                        }
                        _return.Bed_Bm_Num = j;
                    }
                    i = 0;
                    j = 0;
                    ib_Forjz = false;
                    // The same peak count applied to the bs signal gives Bed_Shake_Num.
                    if (_Bed_lst_bs.Count >= 50 && _Bed_lst_bs.Count % 50 == 0)
                    {
                        List<double> lst = new List<double>();
                        lst = _Bed_lst_bs.GetRange(_Bed_lst_bs.Count - 50, 50);
                        for (i = 0; i < lst.Count - 1; i++)
                        {
                            if (lst[i] > 500D)
                            {
                                if (lst[i] > lst[i + 1])
                                {
                                    if (!ib_Forjz)
                                    {
                                        if (lst[i] > 1000)
                                        {
                                            ib_Forjz = true;
                                            j++;
                                        }
                                    }
                                }
                                else
                                {
                                    ib_Forjz = false;
                                }
                            }
                        }
                        _return.Bed_Shake_Num = j;
                    }
                    #endregion

                    #region   窦性心动过速
                    // Fast heart rate is tracked only when the last stored stage, which is the
                    // stage from the previous call, is 0 or 1. Otherwise any open episode is
                    // closed without a record and the buffer is discarded, while the counter still
                    // advances. Reading the last entry needs _Bed_Sleep_Stages to be non-empty; on
                    // an empty list the indexer throws and the catch reports it.
                    double dou_hour = 0;
                    i = j = icheck = 0;
                    ib_Forjz = false;
                    _Bed_Sinus_Tachycardia.Clear();
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1)
                    {
                        // This loop runs until the buffer is empty or an episode is waiting for
                        // its end, so unlike the movement loops it does not need 50 samples. An
                        // episode is a run of values above 90, ended by the first value at or
                        // below 90.
                        do
                        {
                            //查找超过阈值的点
                            j = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t > 90);
                            if (j != -1)
                            {
                                if (!is_Sinus_Tachycardia)
                                {
                                    #region   窦性心动过速开始
                                    is_Sinus_Tachycardia = true;
                                    // The quiet samples before the episode are counted and
                                    // dropped, so element 0 is above 90 and the end index found
                                    // next is at least 1.
                                    lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + j;
                                    _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, j);
                                    icheck = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= 90);
                                    if (icheck != -1)
                                    {
                                        #region   窦性心动过速结束
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia bste = new Bed_Sinus_Tachycardia();
                                        bste.Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct);
                                        bste.Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + icheck) / 5 + _RestartTimeSpan_Correct);
                                        // dou_hour is the episode duration in seconds divided by
                                        // the seconds per beat at the episode's mean rate, which
                                        // is the number of beats. For icheck = 50 (10 seconds) at
                                        // a mean of 120, 10 / 0.5 gives 20. Values under 1 are
                                        // raised to 1, and Convert.ToInt32 rounds to the nearest
                                        // integer.
                                        dou_hour = (double)icheck / 5 / (60 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Average());
                                        dou_hour = dou_hour < 1 ? 1 : dou_hour;
                                        bste.Sinus_Tachycardia_Num = Convert.ToInt32(dou_hour);
                                        bste.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Average();
                                        bste.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Max();
                                        bste.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Min();
                                        _Bed_Sinus_Tachycardia.Add(bste);

                                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + icheck;
                                        // The episode's samples are also kept in
                                        // _Bed_lst_Sinus_Tachycardia_Abnormal_Hr and counted in
                                        // _Bed_Sinus_Tachycardia_Num; unlike the per-call list,
                                        // both keep growing across calls.
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck));
                                        _Bed_Sinus_Tachycardia_Num++;

                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        // No value at or below 90 yet, so the episode stays open
                                        // with its samples kept at the front of the buffer.
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region   窦性心动过速结束
                                    // Continues an episode opened in an earlier call. Its samples
                                    // were left in the buffer, so the counter still marks where it
                                    // began and the start time stays correct.
                                    icheck = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= 90);
                                    if (icheck != -1)
                                    {
                                        #region   窦性心动过速结束
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia bste = new Bed_Sinus_Tachycardia();
                                        bste.Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct);
                                        bste.Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + icheck) / 5 + _RestartTimeSpan_Correct);
                                        dou_hour = (double)icheck / 5 / (60 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Average());
                                        dou_hour = dou_hour < 1 ? 1 : dou_hour;
                                        bste.Sinus_Tachycardia_Num = Convert.ToInt32(dou_hour);
                                        bste.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Average();
                                        bste.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Max();
                                        bste.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck).Min();
                                        _Bed_Sinus_Tachycardia.Add(bste);

                                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + icheck;
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, icheck));
                                        _Bed_Sinus_Tachycardia_Num++;

                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // No value above 90, so the whole buffer is counted and dropped.
                                lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + _Bed_lst_Sinus_Tachycardia_hr.Count;
                                _Bed_lst_Sinus_Tachycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Tachycardia_hr.Count > 0 && !ib_Forjz);
                    }
                    else
                    {
                        // Outside stages 0 and 1, no fast heart-rate episode is kept open, and the
                        // samples are counted so that later timestamps stay aligned.
                        is_Sinus_Tachycardia = false;
                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + _Bed_lst_Sinus_Tachycardia_hr.Count;
                        _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    }
                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;
                    #endregion

                    #region   窦性心动过缓
                    // Slow heart rate mirrors the fast heart-rate logic: an episode is a run of
                    // values below 46, ended by the first value of 46 or more, with the same stage
                    // 0 or 1 gate.
                    dou_hour = 0;
                    i = j = icheck = 0;
                    ib_Forjz = false;
                    _Bed_Sinus_Bradycardia.Clear();
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1)
                    {
                        do
                        {
                            //查找低于阈值的点
                            j = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t < 46);
                            if (j != -1)
                            {
                                if (!is_Sinus_Bradycardia)
                                {
                                    #region   窦性心动过缓开始
                                    is_Sinus_Bradycardia = true;
                                    lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + j;
                                    _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, j);
                                    icheck = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (icheck != -1)
                                    {
                                        #region   窦性心动过缓结束
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia bsbn = new Bed_Sinus_Bradycardia();
                                        bsbn.Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct);
                                        bsbn.Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + icheck) / 5 + _RestartTimeSpan_Correct);
                                        // Same beat count as above: 50 samples at a mean of 40
                                        // give 10 seconds over 1.5 seconds per beat, about 6.67,
                                        // which rounds to 7.
                                        dou_hour = (double)icheck / 5 / (60 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Average());
                                        dou_hour = dou_hour < 1 ? 1 : dou_hour;
                                        bsbn.Sinus_Bradycardia_Num = Convert.ToInt32(dou_hour);
                                        bsbn.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Average();
                                        bsbn.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Max();
                                        bsbn.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Min();
                                        _Bed_Sinus_Bradycardia.Add(bsbn);

                                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + icheck;
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck));
                                        _Bed_Sinus_Bradycardia_Num++;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        // The open slow heart-rate episode waits for a value of 46
                                        // or more in a later call.
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region   窦性心动过缓结束
                                    icheck = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (icheck != -1)
                                    {
                                        #region   窦性心动过缓结束
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia bsbn = new Bed_Sinus_Bradycardia();
                                        bsbn.Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct);
                                        bsbn.Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + icheck) / 5 + _RestartTimeSpan_Correct);
                                        dou_hour = (double)icheck / 5 / (60 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Average());
                                        dou_hour = dou_hour < 1 ? 1 : dou_hour;
                                        bsbn.Sinus_Bradycardia_Num = Convert.ToInt32(dou_hour);
                                        bsbn.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Average();
                                        bsbn.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Max();
                                        bsbn.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck).Min();
                                        _Bed_Sinus_Bradycardia.Add(bsbn);

                                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + icheck;
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, icheck));
                                        _Bed_Sinus_Bradycardia_Num++;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, icheck);
                                        #endregion
                                    }
                                    else
                                    {
                                        ib_Forjz = true;
                                    }
                                    #endregion
                                }
                            }
                            else
                            {
                                // No value below 46, so the buffer is counted and dropped.
                                lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + _Bed_lst_Sinus_Bradycardia_hr.Count;
                                _Bed_lst_Sinus_Bradycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Bradycardia_hr.Count > 0 && !ib_Forjz);
                    }
                    else
                    {
                        // Outside stages 0 and 1, the slow-rate state is closed without a record
                        // and the samples are counted.
                        is_Sinus_Bradycardia = false;
                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + _Bed_lst_Sinus_Bradycardia_hr.Count;
                        _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    }
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;
                    #endregion

                    #region   建模均值
                    // Because the test requires exactly 1500 per signal, the baseline averages are
                    // computed only at the moment the archives reach that size, after 30 archived
                    // blocks; after that, this method only grows those lists. The _base_bed_*
                    // values serve below as reference levels.
                    if (_Bed_lst_hr_all.Count == 1500 && _Bed_lst_br_all.Count == 1500 && _Bed_lst_bm_all.Count == 1500 && _Bed_lst_bs_all.Count == 1500)
                    {
                        _base_bed_hr = _Bed_lst_hr_all.Average();
                        _base_bed_br = _Bed_lst_br_all.Average();
                        _base_bed_bm = _Bed_lst_bm_all.Average();
                        _base_bed_bs = _Bed_lst_bs_all.Average();
                    }
                    #endregion

                    #region   判断睡眠状态
                    // Staging runs once the window holds 1500 samples per signal, which is 300
                    // seconds at 5 per second. The window is cleared at the end, so evaluations
                    // use back-to-back windows that do not overlap, and the stage decided here is
                    // held for the calls that follow.
                    if (_Bed_lst_hr.Count >= 1500 && _Bed_lst_br.Count >= 1500 && _Bed_lst_bm.Count >= 1500 && _Bed_lst_bs.Count >= 1500)
                    {
                        //心率统计
                        double dou_Base_hr = _Bed_lst_hr_all.Average();
                        double _ave_bed_hr = _Bed_lst_hr.Average();
                        double dou_Hr_Max = _Bed_lst_hr.Max();
                        double dou_Hr_Min = _Bed_lst_hr.Min();
                        double dou_hr_abs = _Bed_lst_hr.Max() - _Bed_lst_hr.Min();
                        double dou_hr_max_d = _Bed_lst_hr.Max() - _ave_bed_hr;
                        double dou_hr_min_j = _ave_bed_hr - _Bed_lst_hr.Min();
                        // Standard deviations here are population values, divided by the count
                        // rather than by the count minus 1.
                        double _FangCha_hr = _Bed_lst_hr.Sum(d => Math.Pow(d - _ave_bed_hr, 2));
                        double _SD_hr = Math.Sqrt(_FangCha_hr / _Bed_lst_hr.Count());
                        double _CV_hr = _SD_hr / _ave_bed_hr;
                        double _hr_ave_d = _ave_bed_hr - dou_Base_hr;
                        double _base_hr_d = 0;
                        if (_base_bed_hr > 0)
                        {
                            _base_hr_d = _ave_bed_hr - _base_bed_hr;
                        }
                        //呼吸统计
                        double dou_Base_br = _Bed_lst_br_all.Average();
                        double _ave_bed_br = _Bed_lst_br.Average();
                        double resultBrAbs = _Bed_lst_br.Max() - _Bed_lst_br.Min();
                        double resultBrD = _Bed_lst_br.Max() - _ave_bed_br;
                        double resultBrJ = _ave_bed_br - _Bed_lst_br.Min();
                        double _FangCha_br = _Bed_lst_br.Sum(d => Math.Pow(d - _ave_bed_br, 2));
                        double _SD_br = Math.Sqrt(_FangCha_br / _Bed_lst_br.Count());
                        double _CV_br = _SD_br / _ave_bed_br;
                        double _br_ave_d = _ave_bed_br - dou_Base_br;
                        double _base_br_d = 0;
                        if (_base_bed_br > 0)
                        {
                            _base_br_d = _ave_bed_br - _base_bed_br;
                        }
                        //体动统计
                        int _Num_bm = 0;
                        double _ave_bed_bm = _Bed_lst_bm.Average();

                        for (i = 0; i < _Bed_lst_bm.Count; i++)
                        {
                            if (_Bed_lst_bm[i] >= (_ave_bed_bm * 1.2))
                            {
                                _Num_bm = _Num_bm + 1;
                            }
                        }

                        double _FangCha_bm = _Bed_lst_bm.Sum(d => Math.Pow(d - _ave_bed_bm, 2));
                        double _SD_bm = Math.Sqrt(_FangCha_bm / _Bed_lst_bm.Count());
                        double _CV_bm = 0;
                        // The bm coefficient of variation is forced to 0 when the mean is 100 or
                        // less, which also avoids dividing by zero.
                        if (_ave_bed_bm == 0 || _ave_bed_bm <= 100)
                        {
                            _CV_bm = 0;
                        }
                        else
                        {
                            _CV_bm = _SD_bm / _ave_bed_bm;
                        }
                        _return.Bed_Hr_SD = _SD_hr;
                        _return.Bed_Br_SD = _SD_br;
                        // The bm SD is reported divided by 100, while the tests below divide it by
                        // 50.
                        _return.Bed_Bm_SD = _SD_bm / 100;

                        // The movement thresholds on SD_bm / 50 are 5, 6 and 7, each raised by 0.5
                        // while _is_N3 is set. The window is judged awake in three cases: the mean
                        // bm is at least twice the baseline and SD/50 is above the first
                        // threshold; the mean is at least 1.5 times the baseline and SD/50 is
                        // above the second; or SD/50 is above the third, whatever the mean. For
                        // example, SD_bm = 400 gives 8, which is above 7, so stage 4 follows.
                        double dou_cvtemp = 5;
                        double dou_cvtemp2 = 6;
                        double dou_cvtemp3 = 7;
                        if (_is_N3)
                        {
                            dou_cvtemp = 5.5;
                            dou_cvtemp2 = 6.5;
                            dou_cvtemp3 = 7.5;
                        }

                        if (((_ave_bed_bm >= (_base_bed_bm * 2)) && (_SD_bm / 50) > dou_cvtemp) || ((_ave_bed_bm >= (_base_bed_bm * 1.5)) && (_SD_bm / 50) > dou_cvtemp2) || (_SD_bm / 50) > dou_cvtemp3)
                        {
                            _Now_Sleep_Bed_Stages = 4;
                            // When the previous stage was 0, a high-movement window becomes stage
                            // 2 instead of awake.
                            if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0)
                            {
                                _Now_Sleep_Bed_Stages = 2;
                            }
                        }
                        else
                        {
                            // Heart-rate SD maps to a level: 0 up to 1, 1 up to 2.8, 2 up to 3.5,
                            // and 3 above that. A value exactly on a limit takes the lower level,
                            // because the lower range is tested first.
                            _Now_Sleep_Bed_Stages_hr = 0;
                            if (0 <= _SD_hr && _SD_hr <= 1)
                            {
                                _Now_Sleep_Bed_Stages_hr = 0;
                            }
                            else if (1 <= _SD_hr && _SD_hr <= 2.8)
                            {
                                _Now_Sleep_Bed_Stages_hr = 1;
                            }
                            else if (2.8 <= _SD_hr && _SD_hr <= 3.5)
                            {
                                _Now_Sleep_Bed_Stages_hr = 2;
                            }
                            else
                            {
                                _Now_Sleep_Bed_Stages_hr = 3;
                            }
                            // Breathing SD maps the same way with the limits 1, 2.3 and 2.5.
                            _Now_Sleep_Bed_Stages_br = 0;

                            if (0 <= _SD_br && _SD_br <= 1)
                            {
                                _Now_Sleep_Bed_Stages_br = 0;
                            }
                            else if (1 <= _SD_br && _SD_br <= 2.3)
                            {
                                _Now_Sleep_Bed_Stages_br = 1;
                            }
                            else if (2.3 <= _SD_br && _SD_br <= 2.5)
                            {
                                _Now_Sleep_Bed_Stages_br = 2;
                            }
                            else
                            {
                                _Now_Sleep_Bed_Stages_br = 3;
                            }
                            // The stage starts as the higher of the two levels and is then
                            // overridden. Heart level 0 gives stage 0, or 1 when breathing is
                            // level 3. Breathing level 0 gives stage 0, or 1 when heart is level
                            // 3. For SD_hr = 3.0 (level 2) and SD_br = 1.5 (level 1), no override
                            // applies and the stage is 2.
                            if (_Now_Sleep_Bed_Stages_hr < _Now_Sleep_Bed_Stages_br)
                            {
                                _Now_Sleep_Bed_Stages = _Now_Sleep_Bed_Stages_br;
                            }
                            else
                            {
                                _Now_Sleep_Bed_Stages = _Now_Sleep_Bed_Stages_hr;
                            }

                            if (_Now_Sleep_Bed_Stages_hr == 0 && _Now_Sleep_Bed_Stages_br == 3)
                            {
                                _Now_Sleep_Bed_Stages = 1;
                            }

                            if (_Now_Sleep_Bed_Stages_hr == 0 && _Now_Sleep_Bed_Stages_br <= 2)
                            {
                                _Now_Sleep_Bed_Stages = 0;
                            }
                            else if (_Now_Sleep_Bed_Stages_hr == 3 && _Now_Sleep_Bed_Stages_br == 0)
                            {
                                _Now_Sleep_Bed_Stages = 1;
                            }
                            else if (_Now_Sleep_Bed_Stages_hr <= 2 && _Now_Sleep_Bed_Stages_br == 0)
                            {
                                _Now_Sleep_Bed_Stages = 0;
                            }

                            // Stage 3 is allowed only after the history holds some stage of 1 or
                            // lower, which includes the dropout value -1; before that, stage 3 is
                            // reported as awake.
                            if (_Bed_Sleep_Stages.Count(s => s <= 1) == 0)
                            {
                                if (_Now_Sleep_Bed_Stages == 3)
                                {
                                    _Now_Sleep_Bed_Stages = 4;
                                }
                            }

                            // Transitions are then smoothed against the previous stored stage.
                            // After 5 or 4, any stage other than 2, 4 or 5 becomes 2. After 0,
                            // stage 4 becomes 2 and stage 3 becomes 1. After 3, stage 0 becomes 1.
                            if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 5)
                            {
                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 4)
                            {
                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0)
                            {
                                if (_Now_Sleep_Bed_Stages == 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }
                                if (_Now_Sleep_Bed_Stages == 3)
                                {
                                    _Now_Sleep_Bed_Stages = 1;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 3)
                            {
                                if (_Now_Sleep_Bed_Stages == 0)
                                {
                                    _Now_Sleep_Bed_Stages = 1;
                                }
                            }
                            // Stage 2 is kept only right after stage 3, 4 or 5; following any
                            // other stage it becomes 1. For example, after stage 0 a computed 4
                            // first becomes 2 above and then 1 here.
                            if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] != 4 && _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] != 5 && _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] != 3 && _Now_Sleep_Bed_Stages == 2)
                            {
                                _Now_Sleep_Bed_Stages = 1;
                            }
                        }
                        // Clearing the window starts the next 1500-sample window.
                        _Bed_lst_hr.Clear();
                        _Bed_lst_br.Clear();
                        _Bed_lst_bm.Clear();
                        _Bed_lst_bs.Clear();
                    }
                    #endregion

                    #region   深睡判断
                    // _is_N3 turns on at stage 1 and off at stage 4 or 5; while it is on, the
                    // movement thresholds of the next staging evaluation are higher.
                    if (!_is_N3 && _Now_Sleep_Bed_Stages == 1)
                    {
                        _is_N3 = true;
                    }
                    if (_is_N3 && (_Now_Sleep_Bed_Stages == 4 || _Now_Sleep_Bed_Stages == 5))
                    {
                        _is_N3 = false;
                    }
                    // One stage is appended per in-bed call; when no staging ran, it is the held
                    // stage.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                    // The trend outputs are reset to 0 on every in-bed call.
                    _return.Bed_Hr_Trend = 0;
                    _return.Bed_Br_Trend = 0;
                    _return.Bed_Bm_Trend = 0;
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];
                    #endregion

                    #endregion
                }
                #endregion
                #region   设置最终状态
                // Runs after both branches, so the description below matches whichever stage was
                // just appended.
                _return.Sleep_Stages = _return.Bed_Sleep_Stages;

                // This method never sets is_Deep_Sleep back to false, so once stage 0 or 1 has
                // appeared, a later stage 2 is described as 睡眠 instead of 思睡.
                if (_return.Bed_Sleep_Stages == 0 || _return.Bed_Sleep_Stages == 1)
                {
                    is_Deep_Sleep = true;
                }

                // Stages 0, 1 and 3 fall through to the default description 睡眠.
                switch (_return.Bed_Sleep_Stages)
                {
                    case 5:
                        _return.Bed_Sleep_Stages_Describe = "离床";
                        break;
                    case 4:
                        _return.Bed_Sleep_Stages_Describe = "清醒";
                        break;
                    case 2:
                        if (!is_Deep_Sleep)
                        {
                            _return.Bed_Sleep_Stages_Describe = "思睡";
                        }
                        else
                        {
                            _return.Bed_Sleep_Stages_Describe = "睡眠";
                        }
                        break;
                    case -1:
                        _return.Bed_Sleep_Stages_Describe = "掉线";
                        break;
                    case -2:
                        _return.Bed_Sleep_Stages_Describe = "数据异常";
                        break;
                    default:
                        _return.Bed_Sleep_Stages_Describe = "睡眠";
                        break;
                }
                #endregion
                #region    睡眠时长
                // Session time advances by 10 seconds per call, matching 50 samples at the
                // 5-per-second rate implied by the timestamp conversions.
                _Model_Time = _Model_Time + 10;
                _return.Model_Time = TimeSpan.FromSeconds(_Model_Time);
                #endregion

            }
            catch (Exception error)
            {
                // Any exception is turned into text in _return.ErrMessage and the method returns
                // normally. Fields changed before the exception keep their new values, and the
                // input queues still hold the block if the throw came before it was removed.
                _return.ErrMessage = error.ToString();
            }
        }
        #endregion
    }
}
