/*
 * Turns each block of 50 new bed-sensor samples into a sleep stage, event lists and summary
 * values, and keeps all progress in class fields between calls. Four streams (hr, br, bm, bs) wait
 * in the _temp lists. The head block is first checked for signal loss or an empty bed; otherwise
 * it is copied into long history lists, a rolling analysis window and one buffer per event
 * detector. State machines then find turn-overs, body movements, coughs and fast or slow
 * heart-rate runs, and carry unfinished runs over to the next call. Once the window holds 1500
 * samples, FFT spread scores feed a running baseline and the stage decision, and everything is
 * written into _return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Sleep
{
    public partial class SleepAssessment : SleepParameter
    {
       

         /// <summary>
         /// Expects at least 50 samples at the head of each of the four _temp lists; GetRange(0,
         /// 50) throws when fewer are present, and the catch then stores the exception text instead
         /// of advancing _Model_Time. Sample counters become times by dividing by 5 and adding
         /// _RestartTimeSpan_Correct, and _Model_Time grows by 10 per call, so one 50-sample block
         /// spans 10 on that clock.
         /// </summary>
         private void Bed_Real_CalculationData2()
        {
            try
            {//データの５秒毎に１回ループします。
                #region データの離床チェック
                // Counts in the heart-rate head block pick the branch: 40 or more -1 values mean
                // signal loss, and 40 or more zeros mean an empty bed. Both counts cannot reach 40
                // within 50 samples, so at most one of the two inner blocks runs.
                int NumData_1 = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == -1);
                int NumData_0 = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == 0);
                List<double> lstData = _Bed_lst_hr_temp.GetRange(0, 50).Distinct().ToList();
                if (NumData_1 >= 40 || NumData_0 >= 40) //掉线or离床
                {

                    if (NumData_1 >= 40)//掉线
                    {
                        // The stage from before the signal loss is kept (not the -1 of an earlier
                        // lost block) so that the else branch can restore it once valid data returns.
                        if (_Now_Sleep_Bed_Stages != -1) _Now_Sleep_Bed_Stages_Interrupt = _Now_Sleep_Bed_Stages;
                        _Now_Sleep_Bed_Stages = -1;
                    }
                    if (NumData_0 >= 40)//离床
                    {
                        // Stage 5 is the empty-bed code; once valid samples return, the other
                        // branch turns it into 4.
                        _Now_Sleep_Bed_Stages = 5;
                    }
                    // A stage entry is appended on every call in both branches, so while the valid
                    // branch runs, the last element of _Bed_Sleep_Stages is still the previous
                    // call's stage.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                    // The long-run _all lists take the block even when it is discarded for
                    // analysis, so their length grows by 50 on every call; the resting-baseline
                    // step near the end depends on that.
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    //Turn Over
                    lngAllNum_Bs += 50;
                    //Body Movement
                    lngAllNum_Bm += 50;
                    //Cough
                    lngAllNum_Cough += 50;
                    //Clear测试
                    _Bed_Turn_Overs.Clear();
                    _Bed_Body_Movement.Clear();
                    _Bed_Cough.Clear();
                    // Pending detector buffers are dropped together with the turn-over and cough
                    // run flags, so a run that was open before the gap is discarded instead of
                    // being joined to samples after it. The sample counters were advanced by the
                    // full 50 just above, which keeps later event timestamps aligned with the true
                    // sample position.
                    _Bed_lst_Turn_Over_Bs.Clear();
                    _Bed_lst_Body_Movement_Bm.Clear();
                    _Bed_lst_Cough_Bs.Clear();
                    is_Start_Turn_Over = false;
                    is_Start_Cough = false;
                    // The result receives the emptied event lists, so no events are reported for
                    // this block.
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;
                    _return.Bed_Body_Movement = _Bed_Body_Movement;
                    _return.Bed_Cough = _Bed_Cough;
                    //Bed_Sinus_Tachycardia
                    lngAllNum_Sinus_Tachycardia += 50;
                    //Bed_Sinus_Bradycardia
                    lngAllNum_Sinus_Bradycardia += 50;
                    // The heart-rate run buffers are emptied in the same way, and their counters
                    // were also moved on by 50.
                    _Bed_Sinus_Tachycardia.Clear();
                    _Bed_Sinus_Bradycardia.Clear();
                    _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;

                    // Removing the block from the heads of the _temp lists lets the next call
                    // start on the following 50 samples.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);
                    // The lost-signal or empty-bed stage just appended is the one reported for
                    // this call.
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];
                    // Emptying the analysis windows means stage estimation must collect 1500 fresh
                    // valid samples, which takes 30 valid calls, before it runs again.
                    _Bed_lst_hr.Clear();
                    _Bed_lst_br.Clear();
                    _Bed_lst_bm.Clear();
                    _Bed_lst_bs.Clear();
                }
                else
                {
                    // On valid data after an empty bed the stage becomes awake (4); after signal
                    // loss it returns to the stage saved in _Now_Sleep_Bed_Stages_Interrupt before
                    // the loss.
                    if (_Now_Sleep_Bed_Stages == 5)
                    {
                        _Now_Sleep_Bed_Stages = 4;
                    }
                    if (_Now_Sleep_Bed_Stages == -1)//掉线复原
                    {
                        _Now_Sleep_Bed_Stages = _Now_Sleep_Bed_Stages_Interrupt;
                    }
                    // Each stream's block goes both to the long-run history and to the rolling
                    // window that the 1500-sample stage estimation reads.
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    // The rolling window is trimmed only by the estimation step and cleared by the
                    // empty-bed branch, so in this method its length always changes in steps of
                    // 50, 300 or 1200.
                    _Bed_lst_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));

                    //Turn Over
                    _Bed_lst_Turn_Over_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    //Body Movement
                    _Bed_lst_Body_Movement_Bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    //Cough
                    _Bed_lst_Cough_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    //Bed_Sinus_Tachycardia
                    _Bed_lst_Sinus_Tachycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    //Bed_Sinus_Bradycardia
                    _Bed_lst_Sinus_Bradycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));

                    // The turn-over and cough buffers both received the bs block, and both
                    // heart-rate run buffers the hr block; each detector consumes its own copy, so
                    // the heads of the _temp lists can be dropped now.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);
                    #endregion

                    /****************事件计算****************/
                    #region 翻身计算
                    int ip_t1_1 = 0;
                    // ip_t1_2 holds the index of the first positive sample and ip_t1_3 the length
                    // of the positive run that starts at the head of the buffer.
                    int ip_t1_2 = 0;
                    int ip_t1_3 = 0;
                    double dou_TurnOver_Max = 0.0;
                    bool bln_Error = false;
                    // The list holds only turn-overs completed in this call; the cumulative list
                    // is filled during the event merge further down.
                    _Bed_Turn_Overs.Clear();


                    // Runs only while at least 50 samples are buffered. A shorter tail waits for
                    // the next call and is not yet counted in lngAllNum_Bs, so the counter always
                    // points at the buffer head; bln_Error ends the loop when an open run has no
                    // closing zero yet.
                    do
                    {
                        if (_Bed_lst_Turn_Over_Bs.Count >= 50)//筛选出事件数值
                        {

                            // A buffer with no positive sample at all is counted and cleared in
                            // the else branch below.
                            ip_t1_2 = _Bed_lst_Turn_Over_Bs.FindIndex(t => t > 0);
                            if (ip_t1_2 != -1)
                            {
                                #region 识别翻身开始
                                // Start of a new run: samples before the first positive value are
                                // counted and removed, so the run begins at index 0 and
                                // lngAllNum_Bs now holds its position.
                                if (is_Start_Turn_Over == false)//识别翻身开始
                                {
                                    is_Start_Turn_Over = true;
                                    lngAllNum_Bs += ip_t1_2;
                                    _Bed_lst_Turn_Over_Bs.RemoveRange(0, ip_t1_2);
                                    // The first zero after the head gives the run length; because
                                    // the head is positive, that length is at least 1.
                                    ip_t1_3 = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (ip_t1_3 != -1)//识别连续翻身次数
                                    {
                                        is_Start_Turn_Over = false;
                                        // A run counts as a turn-over only when its peak reaches
                                        // 1500. Worked example: a 10-sample run peaking at 2500
                                        // that starts when lngAllNum_Bs is 1010 gives level 2 at
                                        // 1010 / 5 = 202 plus _RestartTimeSpan_Correct.
                                        dou_TurnOver_Max = _Bed_lst_Turn_Over_Bs.GetRange(0, ip_t1_3).Max();
                                        if (dou_TurnOver_Max >= 1500)
                                        {
                                            Bed_Turn_Over item_Turn_Over = new Bed_Turn_Over();
                                            item_Turn_Over.Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct);
                                            // The levels split the peak at 1500, 2200 and 3000:
                                            // under 2200 is 1, under 3000 is 2, anything higher is
                                            // 3.
                                            if (dou_TurnOver_Max >= 1500 && dou_TurnOver_Max < 2200)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 1; //轻度翻身
                                            }
                                            else if (dou_TurnOver_Max >= 2200 && dou_TurnOver_Max < 3000)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 2;//中度翻身
                                            }
                                            else if (dou_TurnOver_Max >= 3000)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 3;//重度翻身
                                            }

                                            _Bed_Turn_Overs.Add(item_Turn_Over);
                                        }


                                        // The counter and the buffer move past the whole run, so
                                        // the next search starts at the zero that ended it.
                                        lngAllNum_Bs += ip_t1_3;

                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, ip_t1_3);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion
                                #region 识别翻身结束
                                else
                                {
                                    // Continuation of a run carried over from an earlier call: the
                                    // run already sits at index 0 and lngAllNum_Bs still points at
                                    // its start, so only the end is searched and the event is
                                    // stamped with the run's start time.
                                    ip_t1_3 = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (ip_t1_3 != -1)//识别连续翻身次数
                                    {
                                        is_Start_Turn_Over = false;
                                        // Peak test, levels and timing match the start branch
                                        // above.
                                        dou_TurnOver_Max = _Bed_lst_Turn_Over_Bs.GetRange(0, ip_t1_3).Max();
                                        if (dou_TurnOver_Max >= 1500)
                                        {
                                            Bed_Turn_Over item_Turn_Over = new Bed_Turn_Over();
                                            item_Turn_Over.Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct);
                                            if (dou_TurnOver_Max >= 1500 && dou_TurnOver_Max < 2200)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 1; //轻度翻身
                                            }
                                            else if (dou_TurnOver_Max >= 2200 && dou_TurnOver_Max < 3000)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 2;//中度翻身
                                            }
                                            else if (dou_TurnOver_Max >= 3000)
                                            {
                                                item_Turn_Over.Turn_Over_Level = 3;//重度翻身
                                            }

                                            _Bed_Turn_Overs.Add(item_Turn_Over);
                                        }


                                        // As in the start branch, the counter and buffer skip the
                                        // finished run.
                                        lngAllNum_Bs += ip_t1_3;

                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, ip_t1_3);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion
                            }
                            else
                            {
                                // No positive value anywhere: every buffered sample is counted and
                                // discarded in one step.
                                lngAllNum_Bs += _Bed_lst_Turn_Over_Bs.Count;
                                _Bed_lst_Turn_Over_Bs.Clear();
                            }
                        }
                    } while (_Bed_lst_Turn_Over_Bs.Count >= 50 && bln_Error == false);

                    // The result gets the turn-overs completed in this call; the event merge below
                    // may still clear this list when coughs were found.
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;
                    #endregion
                    /***********************************/
                    #region 体动
                    double dou_Body_Movement = 0;
                    // Body movement follows alternating troughs and peaks of the bm stream through
                    // fields that survive between calls: is_Start_Body_Movement is true while
                    // climbing from a trough, is_Body_Movement_Second is true once a peak follows
                    // a trough, and dou_Body_Movement_Bottom_1 and dou_Body_Movement_Top hold that
                    // trough and peak.
                    ip_t1_1 = 0;
                    ip_t1_2 = 0;
                    ip_t1_3 = 0;
                    bln_Error = false;
                    _Bed_Body_Movement.Clear();
                    // Stops when fewer than 50 samples remain or when a scan finds no turning
                    // point, leaving the unscanned samples buffered for the next call.
                    do
                    {
                        if (_Bed_lst_Body_Movement_Bm.Count >= 50)//筛选出事件数值
                        {
                            #region 体动识别
                            if (is_Start_Body_Movement == false)
                            {
                                // Looking for a trough: the first index i that rises to i + 1
                                // marks bm[i] as the low point.
                                for (int i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] < _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = true;
                                        ip_t1_1 = i + 1;
                                        // A trough after a peak closes a cycle, and the event size
                                        // is the rise from the previous trough to that peak, not
                                        // the fall after it. Worked example: trough 100, peak 900,
                                        // new trough 200 gives 800, level 2, and 200 becomes the
                                        // reference trough for the next cycle.
                                        if (is_Body_Movement_Second == true)
                                        {
                                            dou_Body_Movement_Bottom_2 = _Bed_lst_Body_Movement_Bm[i];
                                            dou_Body_Movement = dou_Body_Movement_Top - dou_Body_Movement_Bottom_1;
                                            if (dou_Body_Movement >= 300)
                                            {
                                                Bed_Body_Movement item_Body_Movement = new Bed_Body_Movement();
                                                // The time comes from lngAllNum_Bm, which here
                                                // points just after the peak, since the peak step
                                                // counted and removed the samples through it.
                                                item_Body_Movement.Body_Movement_Time = TimeSpan.FromSeconds(lngAllNum_Bm / 5 + _RestartTimeSpan_Correct);
                                                // Levels cut the rise at 300, 800 and 1200; rises
                                                // below 300 produce no event.
                                                if (dou_Body_Movement >= 300 && dou_Body_Movement < 800)
                                                {
                                                    item_Body_Movement.Body_Movement_Level = 1; //微小体动
                                                }
                                                else if (dou_Body_Movement >= 800 && dou_Body_Movement < 1200)
                                                {
                                                    item_Body_Movement.Body_Movement_Level = 2;//轻度体动
                                                }
                                                else if (dou_Body_Movement >= 1200)
                                                {
                                                    item_Body_Movement.Body_Movement_Level = 3;//重度体动
                                                }

                                                _Bed_Body_Movement.Add(item_Body_Movement);
                                            }
                                            // The new trough becomes the reference, and the
                                            // samples up to and including it are counted and
                                            // removed, so the buffer now starts on the rising
                                            // sample.
                                            dou_Body_Movement_Bottom_1 = dou_Body_Movement_Bottom_2;
                                            is_Body_Movement_Second = false;
                                            lngAllNum_Bm += ip_t1_1;

                                            _Bed_lst_Body_Movement_Bm.RemoveRange(0, ip_t1_1);
                                            break;
                                        }
                                        else
                                        {
                                            // Without an earlier peak the trough only sets the
                                            // reference low point and no event is made.
                                            dou_Body_Movement_Bottom_1 = _Bed_lst_Body_Movement_Bm[i];
                                            lngAllNum_Bm += ip_t1_1;

                                            _Bed_lst_Body_Movement_Bm.RemoveRange(0, ip_t1_1);
                                            break;
                                        }

                                    }

                                }
                                // No rise was found anywhere in the buffer, so scanning stops and
                                // the samples remain for the next call.
                                if (is_Start_Body_Movement == false)
                                {                           //out
                                    bln_Error = true;
                                }

                            }
                            else
                            {
                                // Looking for a peak: the first fall from i to i + 1 marks bm[i]
                                // as the top, which is kept until the next trough closes the
                                // cycle.
                                for (int i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] > _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = false;
                                        ip_t1_2 = i + 1;
                                        is_Body_Movement_Second = true;
                                        dou_Body_Movement_Top = _Bed_lst_Body_Movement_Bm[i];
                                        // Samples through the peak are counted and removed, so the
                                        // buffer starts just after it.
                                        lngAllNum_Bm += ip_t1_2;

                                        _Bed_lst_Body_Movement_Bm.RemoveRange(0, ip_t1_2);
                                        break;
                                    }

                                }
                                // No fall was found, so the climb is continued on the next call.
                                if (is_Start_Body_Movement == true)
                                {
                                    bln_Error = true;
                                }
                            }
                            #endregion
                        }
                    } while (_Bed_lst_Body_Movement_Bm.Count >= 50 && bln_Error == false);

                    _return.Bed_Body_Movement = _Bed_Body_Movement;
                    #endregion
                    /***********************************/
                    #region 咳嗽
                    ip_t1_1 = 0;
                    ip_t1_2 = 0;
                    ip_t1_3 = 0;
                    // ip1 counts flat neighbour pairs in the current plateau and ip2 counts
                    // finished plateaus in a run; ip3 and ip4 bound the sample values a plateau
                    // may take and ip5 is the largest step still treated as flat.
                    int ip1 = 0;
                    int ip2 = 0;
                    int ip3 = 1000;//咳嗽识别阈值:下限     最后更改时间：2018年7月24日
                    int ip4 = 3500;//咳嗽识别阈值:上限     最后更改时间：2018年7月24日
                    int ip5 = 50;//咳嗽识别阈值:抖动     最后更改时间：2018年7月24日
                    bool blnCough = false;

                    bln_Error = false;
                    _Bed_Cough.Clear();


                    // Cough runs are cut out of the bs buffer exactly like turn-overs: same
                    // counter handling, and the same carry-over of an unfinished run through
                    // is_Start_Cough and bln_Error.
                    do
                    {
                        if (_Bed_lst_Cough_Bs.Count >= 50)//筛选出事件数值
                        {

                            ip_t1_2 = _Bed_lst_Cough_Bs.FindIndex(t => t > 0);
                            if (ip_t1_2 != -1)
                            {
                                #region 识别咳嗽开始
                                if (is_Start_Cough == false)//识别咳嗽开始
                                {
                                    is_Start_Cough = true;
                                    // Leading samples before the run are counted and removed so
                                    // the run starts at index 0.
                                    lngAllNum_Cough += ip_t1_2;
                                    _Bed_lst_Cough_Bs.RemoveRange(0, ip_t1_2);
                                    ip_t1_3 = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (ip_t1_3 != -1)//识别连续咳嗽次数
                                    {
                                        is_Start_Cough = false;
                                        // dou_TurnOver_Max is reused for the cough run's peak; a
                                        // peak of at least 1500 is needed before plateaus are
                                        // counted.
                                        dou_TurnOver_Max = _Bed_lst_Cough_Bs.GetRange(0, ip_t1_3).Max();
                                        if (dou_TurnOver_Max >= 1500)
                                        {
                                            ip2 = 0;
                                            // Pairs are checked only inside the run. A plateau is
                                            // a stretch where both neighbours lie in 1000..3500
                                            // and differ by at most 50; it adds to ip2 once ip1
                                            // reaches 2, which takes three such samples. Worked
                                            // example: 1200, 1210, 1230, 1800 gives two flat
                                            // pairs, then the jump of 570 closes one plateau.
                                            for (int i = 0; i < ip_t1_3 - 1; i++)
                                            {
                                                if (ip3 <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= ip4 && ip3 <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= ip4)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= ip5)
                                                    {
                                                        ip1++;
                                                    }
                                                    else
                                                    {
                                                        if (ip1 >= 2)
                                                        {
                                                            ip2++;
                                                        }
                                                        ip1 = 0;

                                                    }
                                                }
                                                else
                                                {
                                                    if (ip1 >= 2)
                                                    {
                                                        ip2++;
                                                    }
                                                    ip1 = 0;
                                                }
                                            }
                                            // A plateau still open at the end of the run is
                                            // counted here, and ip1 is reset so nothing carries
                                            // into the next run.
                                            if (ip1 >= 2)
                                            {
                                                ip2++;
                                            }
                                            ip1 = 0;
                                            // Two plateaus give level 1, three level 2, four or
                                            // more level 3, but only level 3 coughs are kept, so a
                                            // run needs at least four plateaus to be reported.
                                            // Start and end span the run: lngAllNum_Cough and
                                            // lngAllNum_Cough plus the run length, each divided by
                                            // 5.
                                            if (ip2 >= 2)
                                            {
                                                Bed_Cough item_Cough = new Bed_Cough();
                                                item_Cough.Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct);
                                                item_Cough.Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + ip_t1_3) / 5 + _RestartTimeSpan_Correct);
                                                if (ip2 == 2)
                                                {
                                                    item_Cough.Cough_Level = 1;
                                                }
                                                else if (ip2 == 3)
                                                {
                                                    item_Cough.Cough_Level = 2;
                                                }
                                                else
                                                {
                                                    item_Cough.Cough_Level = 3;
                                                }
                                                if (item_Cough.Cough_Level == 3)
                                                {
                                                    _Bed_Cough.Add(item_Cough);
                                                }

                                            }
                                        }


                                        // Counter and buffer skip past the run, whether or not it
                                        // became a cough.
                                        lngAllNum_Cough += ip_t1_3;

                                        _Bed_lst_Cough_Bs.RemoveRange(0, ip_t1_3);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion
                                #region 识别咳嗽结束
                                else
                                {
                                    // Continuation of a cough run carried over from an earlier
                                    // call; plateau counting, levels and timing follow the start
                                    // branch above.
                                    ip_t1_3 = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (ip_t1_3 != -1)//识别连续咳嗽次数
                                    {
                                        is_Start_Cough = false;
                                        dou_TurnOver_Max = _Bed_lst_Cough_Bs.GetRange(0, ip_t1_3).Max();
                                        if (dou_TurnOver_Max >= 1500)
                                        {
                                            ip2 = 0;
                                            for (int i = 0; i < ip_t1_3 - 1; i++)
                                            {
                                                if (ip3 <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= ip4 && ip3 <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= ip4)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= ip5)
                                                    {
                                                        ip1++;
                                                    }
                                                    else
                                                    {
                                                        if (ip1 >= 2)
                                                        {
                                                            ip2++;
                                                        }
                                                        ip1 = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (ip1 >= 2)
                                                    {
                                                        ip2++;
                                                    }
                                                    ip1 = 0;
                                                }
                                            }
                                            if (ip1 >= 2)
                                            {
                                                ip2++;
                                            }
                                            ip1 = 0;
                                            if (ip2 >= 2)
                                            {
                                                Bed_Cough item_Cough = new Bed_Cough();
                                                item_Cough.Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct);
                                                item_Cough.Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + ip_t1_3) / 5 + _RestartTimeSpan_Correct);
                                                if (ip2 == 2)
                                                {
                                                    item_Cough.Cough_Level = 1;
                                                }
                                                else if (ip2 == 3)
                                                {
                                                    item_Cough.Cough_Level = 2;
                                                }
                                                else
                                                {
                                                    item_Cough.Cough_Level = 3;
                                                }
                                                if (item_Cough.Cough_Level == 3)
                                                {
                                                    _Bed_Cough.Add(item_Cough);
                                                }

                                            }
                                        }


                                        lngAllNum_Cough += ip_t1_3;

                                        // The finished run is counted and removed as in the start
                                        // branch.
                                        _Bed_lst_Cough_Bs.RemoveRange(0, ip_t1_3);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion

                            }
                            else
                            {
                                // A buffer without positive samples is counted and dropped as a
                                // whole.
                                lngAllNum_Cough += _Bed_lst_Cough_Bs.Count;
                                _Bed_lst_Cough_Bs.Clear();
                            }
                        }
                    } while (_Bed_lst_Cough_Bs.Count >= 50 && bln_Error == false);

                    _return.Bed_Cough = _Bed_Cough;
                    #endregion
                    /***********************************/
                    #region 事件统合
                    #region 交集
                    if (_Bed_Cough.Count > 0)
                    {
                        // When this call found any cough, its turn-overs are cleared before
                        // merging, so a block with a cough never adds turn-overs to
                        // _lst_Bed_Turn_Over_ALL.
                        _Bed_Turn_Overs.Clear();

                        _lst_Bed_Coughs_ALL.AddRange(_Bed_Cough);
                    }
                    if (_Bed_Body_Movement.Count > 0)
                    {
                        // Body movements are merged independently of coughs and turn-overs.
                        _lst_Bed_Body_Movement_ALL.AddRange(_Bed_Body_Movement);
                    }
                    if (_Bed_Turn_Overs.Count > 0)
                    {
                        _lst_Bed_Turn_Over_ALL.AddRange(_Bed_Turn_Overs);
                    }
                    #endregion
                    #endregion
                    /***********************************/
                    #region 床上呼吸平均值计算
                    if (_Bed_lst_br.Count >= 300 && _Bed_lst_br.Count % 300 == 0)
                    {
                        // Refreshed when the window length is a positive multiple of 300: 300,
                        // 600, 900, 1200 and 1500 while it fills, then at 1500 each time it is
                        // topped up again after trimming. It averages the newest 300 breathing
                        // samples, rounded to 2 places.
                        _return.Bed_Br_Ave = Math.Round(_Bed_lst_br.GetRange(_Bed_lst_br.Count - 300, 300).Average(), 2);
                    }
                    #endregion
                    /***********************************/
                    #region 床上体动次数计算
                    ip1 = 0;
                    bln_Error = false;

                    // Counts falls from high values in the newest 50 bm samples. A sample above
                    // 1000 that falls to its neighbour adds one, and further falls do not count
                    // until a sample above 500 rises or stays level. Worked example: 600, 1200,
                    // 1100, 700, 1300, 900 counts 1200 and 1300, giving 2; samples at or below 500
                    // neither count nor re-arm.
                    if (_Bed_lst_bm.Count >= 50 && _Bed_lst_bm.Count % 50 == 0)
                    {
                        List<double> lstData_BMnum = new List<double>();
                        lstData_BMnum = _Bed_lst_bm.GetRange(_Bed_lst_bm.Count - 50, 50);

                        for (int i = 0; i < lstData_BMnum.Count - 1; i++)
                        {
                            if (lstData_BMnum[i] > 500)
                            {
                                if (lstData_BMnum[i] > lstData_BMnum[i + 1])
                                {

                                    if (bln_Error == false && lstData_BMnum[i] > 1000)
                                    {
                                        bln_Error = true;
                                        ip1++;
                                    }

                                }
                                else
                                {
                                    bln_Error = false;
                                }

                            }

                        }
                        _return.Bed_Bm_Num = ip1;
                    }

                    #endregion
                    /***********************************/
                    #region 床上翻身次数计算
                    ip1 = 0;
                    bln_Error = false;

                    // The same falling-edge count applied to the newest 50 bs samples, reported as
                    // Bed_Shake_Num.
                    if (_Bed_lst_bs.Count >= 50 && _Bed_lst_bs.Count % 50 == 0)
                    {
                        List<double> lstData_BSnum = new List<double>();
                        lstData_BSnum = _Bed_lst_bs.GetRange(_Bed_lst_bs.Count - 50, 50);

                        for (int i = 0; i < lstData_BSnum.Count - 1; i++)
                        {
                            if (lstData_BSnum[i] > 500)
                            {
                                if (lstData_BSnum[i] > lstData_BSnum[i + 1])
                                {

                                    if (bln_Error == false && lstData_BSnum[i] > 1000)
                                    {
                                        bln_Error = true;
                                        ip1++;
                                    }

                                }
                                else
                                {
                                    bln_Error = false;
                                }

                            }

                        }
                        _return.Bed_Shake_Num = ip1;
                    }


                    #endregion
                    /***********************************/
                    #region Bed_Sinus_Tachycardia
                    ip1 = 0;
                    ip2 = 0;
                    ip3 = 0;
                    bln_Error = false;
                    double dou_Tachycardia = 0.0;
                    // Heart rate above 90 starts a fast run, and the first sample at or below 90
                    // ends it.
                    double dou_Tachycardia_Threshold = 90;
                    _Bed_Sinus_Tachycardia.Clear();

                    // Runs are searched only when the previous call's stored stage is 0 or 1;
                    // otherwise the else branch counts and drops the whole buffer and closes any
                    // open run without an event.
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1)
                    {
                        // Unlike the 50-sample loops above, this loop continues until the buffer
                        // is empty or an open run has no end yet.
                        do
                        {
                            ip1 = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t > dou_Tachycardia_Threshold);
                            if (ip1 != -1)
                            {
                                #region 识别心动过速开始
                                if (is_Sinus_Tachycardia == false)//识别心动过速开始
                                {
                                    is_Sinus_Tachycardia = true;
                                    // Samples before the first fast value are counted and removed,
                                    // so the run starts at index 0.
                                    lngAllNum_Sinus_Tachycardia += ip1;
                                    _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, ip1);
                                    ip2 = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= dou_Tachycardia_Threshold);
                                    if (ip2 != -1)//识别心动过速开始
                                    {
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia item_Sinus_Tachycardia = new Bed_Sinus_Tachycardia();
                                        // Start and end times are the counter at the run start and
                                        // that counter plus the run length, each divided by 5.
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct);
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + ip2) / 5 + _RestartTimeSpan_Correct);
                                        // Beats are estimated as run duration over beat interval:
                                        // ip2 / 5 seconds divided by 60 / average rate. Worked
                                        // example: 25 samples averaging 96 give 5 / 0.625 = 8.
                                        // Values below 1 are raised to 1, and Convert.ToInt32
                                        // rounds to the nearest whole number, ties to even.
                                        dou_Tachycardia = ip2 / 5.0 / (60.0 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Average());
                                        dou_Tachycardia = dou_Tachycardia < 1 ? 1 : dou_Tachycardia;
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Num = Convert.ToInt32(dou_Tachycardia);
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Average();
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Max();
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Min();

                                        _Bed_Sinus_Tachycardia.Add(item_Sinus_Tachycardia);

                                        lngAllNum_Sinus_Tachycardia += ip2;
                                        // The run's samples join the abnormal-rate list and the
                                        // running run count grows by one before the run leaves the
                                        // buffer.
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2));
                                        _Bed_Sinus_Tachycardia_Num++;
                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, ip2);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion
                                #region 识别心动过速结束
                                else
                                {
                                    // A run carried over from an earlier call is already at index
                                    // 0 and the counter still points at its start.
                                    ip2 = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= dou_Tachycardia_Threshold);
                                    if (ip2 != -1)//识别心动过速结束
                                    {
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia item_Sinus_Tachycardia = new Bed_Sinus_Tachycardia();
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct);
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + ip2) / 5 + _RestartTimeSpan_Correct);
                                        dou_Tachycardia = ip2 / 5.0 / (60.0 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Average());
                                        dou_Tachycardia = dou_Tachycardia < 1 ? 1 : dou_Tachycardia;
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Num = Convert.ToInt32(dou_Tachycardia);
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Average();
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Max();
                                        item_Sinus_Tachycardia.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2).Min();

                                        _Bed_Sinus_Tachycardia.Add(item_Sinus_Tachycardia);

                                        lngAllNum_Sinus_Tachycardia += ip2;
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, ip2));
                                        _Bed_Sinus_Tachycardia_Num++;
                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, ip2);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion

                            }
                            else
                            {
                                // No fast sample left: the rest of the buffer is counted and
                                // cleared.
                                lngAllNum_Sinus_Tachycardia += _Bed_lst_Sinus_Tachycardia_hr.Count;
                                _Bed_lst_Sinus_Tachycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Tachycardia_hr.Count > 0 && bln_Error == false);
                    }
                    else
                    {
                        // An unfinished run is abandoned here and yields no event.
                        is_Sinus_Tachycardia = false;
                        lngAllNum_Sinus_Tachycardia += _Bed_lst_Sinus_Tachycardia_hr.Count;
                        _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    }

                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;
                    #endregion
                    /***********************************/
                    #region Bed_Sinus_Bradycardia
                    ip1 = 0;
                    ip2 = 0;
                    ip3 = 0;
                    bln_Error = false;
                    double dou_Bradycardia = 0.0;
                    _Bed_Sinus_Bradycardia.Clear();

                    // Slow runs use the same rules with a fixed bound: below 46 starts a run, 46
                    // or more ends it, and again only while the previous stage was 0 or 1.
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1)
                    {

                        do
                        {
                            ip1 = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t < 46);
                            if (ip1 != -1)
                            {
                                #region 识别心动过缓开始
                                if (is_Sinus_Bradycardia == false)//识别心动过缓开始
                                {
                                    is_Sinus_Bradycardia = true;
                                    lngAllNum_Sinus_Bradycardia += ip1;
                                    _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, ip1);
                                    ip2 = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (ip2 != -1)//识别心动过缓开始
                                    {
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia item_Sinus_Bradycardia = new Bed_Sinus_Bradycardia();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct);
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + ip2) / 5 + _RestartTimeSpan_Correct);
                                        // Beat estimate as for fast runs: 30 samples averaging 40
                                        // give 6 / 1.5 = 4 beats.
                                        dou_Bradycardia = ip2 / 5.0 / (60.0 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Average());
                                        dou_Bradycardia = dou_Bradycardia < 1 ? 1 : dou_Bradycardia;
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Num = Convert.ToInt32(dou_Bradycardia);
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Average();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Max();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Min();

                                        _Bed_Sinus_Bradycardia.Add(item_Sinus_Bradycardia);

                                        lngAllNum_Sinus_Bradycardia += ip2;
                                        // Slow-run samples are collected in their own
                                        // abnormal-rate list, with the run count increased.
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2));
                                        _Bed_Sinus_Bradycardia_Num++;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, ip2);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion
                                #region 识别心动过缓结束
                                else
                                {
                                    ip2 = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (ip2 != -1)//识别心动过缓结束
                                    {
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia item_Sinus_Bradycardia = new Bed_Sinus_Bradycardia();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct);
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + ip2) / 5 + _RestartTimeSpan_Correct);
                                        dou_Bradycardia = ip2 / 5.0 / (60.0 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Average());
                                        dou_Bradycardia = dou_Bradycardia < 1 ? 1 : dou_Bradycardia;
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Num = Convert.ToInt32(dou_Bradycardia);
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Average();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Max();
                                        item_Sinus_Bradycardia.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2).Min();

                                        _Bed_Sinus_Bradycardia.Add(item_Sinus_Bradycardia);

                                        lngAllNum_Sinus_Bradycardia += ip2;
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, ip2));
                                        _Bed_Sinus_Bradycardia_Num++;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, ip2);
                                    }
                                    else
                                        bln_Error = true;
                                }
                                #endregion

                            }
                            else
                            {
                                // No slow sample left: the rest of the buffer is counted and
                                // cleared.
                                lngAllNum_Sinus_Bradycardia += _Bed_lst_Sinus_Bradycardia_hr.Count;
                                _Bed_lst_Sinus_Bradycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Bradycardia_hr.Count > 0 && bln_Error == false);
                    }
                    else
                    {
                        // An unfinished slow run is abandoned without an event.
                        is_Sinus_Bradycardia = false;
                        lngAllNum_Sinus_Bradycardia += _Bed_lst_Sinus_Bradycardia_hr.Count;
                        _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    }
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;
                    #endregion

                    #region 静止心率,呼吸率计算
                    // The _all lists gain 50 samples on every call and this method never shortens
                    // them, so equality with 1500 holds on the call that brings them there;
                    // averages over those first 1500 samples become the resting references.
                    if (_Bed_lst_hr_all.Count == 1500 && _Bed_lst_br_all.Count == 1500 && _Bed_lst_bm_all.Count == 1500 && _Bed_lst_bs_all.Count == 1500)
                    {
                        _base_bed_hr = _Bed_lst_hr_all.Average();
                        _base_bed_br = _Bed_lst_br_all.Average();
                        _base_bed_bm = _Bed_lst_bm_all.Average();
                        _base_bed_bs = _Bed_lst_bs_all.Average();
                    }
                    #endregion


                    // Estimation needs 1500 samples of every stream in the window. The window is
                    // trimmed by 300 at the end, so with valid data it runs again every sixth
                    // call, or after 30 calls when the awake branch empties it.
                    if (_Bed_lst_hr.Count >= 1500 && _Bed_lst_br.Count >= 1500 && _Bed_lst_bm.Count >= 1500 && _Bed_lst_bs.Count >= 1500)
                    {
                        #region 心率计算
                        double _all_bed_hr = _Bed_lst_hr_all.Average();
                        double _ave_bed_hr = _Bed_lst_hr.Average();
                        double _max_bed_hr = _Bed_lst_hr.Max();
                        double _min_bed_hr = _Bed_lst_hr.Min();
                        double _range_bed_hr = _Bed_lst_hr.Max() - _Bed_lst_hr.Min();
                        double _maxstr_bed_hr = _Bed_lst_hr.Max() - _ave_bed_hr;
                        double _minstr_bed_hr = _ave_bed_hr - _Bed_lst_hr.Min();
                        double _hrve = _Bed_lst_hr.Sum(d => Math.Pow(d - _ave_bed_hr, 2));
                        double _SDSD = Math.Sqrt(_hrve / _Bed_lst_hr.Count());
                        double _hrSD = _SDSD / _ave_bed_hr;
                        double _global_hr = _ave_bed_hr - _all_bed_hr;
                        double _real_hr = 0;
                        if (_base_bed_hr > 0)
                        {
                            _real_hr = _ave_bed_hr - _base_bed_hr;
                        }

                        #endregion
                        #region 呼吸计算
                        double _all_bed_br = _Bed_lst_br_all.Average();
                        double _ave_bed_br = _Bed_lst_br.Average();
                        double _range_bed_br = _Bed_lst_br.Max() - _Bed_lst_br.Min();
                        double _maxstr_bed_br = _Bed_lst_br.Max() - _ave_bed_br;
                        double _minstr_bed_br = _ave_bed_br - _Bed_lst_br.Min();
                        double _brve = _Bed_lst_br.Sum(d => Math.Pow(d - _ave_bed_br, 2));
                        double _SDSB = Math.Sqrt(_brve / _Bed_lst_br.Count());
                        double _brSD = _SDSB / _ave_bed_br;
                        double _global_br = _ave_bed_br - _all_bed_br;
                        double _real_br = 0;
                        if (_base_bed_br > 0)
                        {
                            _real_br = _ave_bed_br - _base_bed_br;
                        }
                        #endregion
                        #region 体动计算
                        double _ave_bed_bm = _Bed_lst_bm.Average();
                        double _jt_bed_bm = _Bed_lst_bm.Count(s => s >= _ave_bed_bm * 1.2);
                        double _ve_bed_bm = _Bed_lst_bm.Sum(d => Math.Pow(d - _ave_bed_bm, 2));
                        double _SD_bed_bm = Math.Sqrt(_ve_bed_bm / _Bed_lst_bm.Count());
                        double _bm_SD = 0;
                        if (_ave_bed_bm == 0 || _ave_bed_bm <= 100)
                        {
                            _bm_SD = 0;
                        }
                        else
                        {
                            _bm_SD = _SD_bed_bm / _ave_bed_bm;
                        }
                        #endregion
                        /***计算心率，呼吸和体动nFFT***/
                        #region   FFT_Hr
                        //强制类型转换无法实现
                        Complex[] _Test = _Bed_lst_hr.ToArray().Select(hr => new Complex(hr, 0)).ToArray();

                        // Fourier.Forward transforms the array in place. Index 0 is the
                        // zero-frequency term, so skipping it ignores the overall level, and the
                        // spread between the largest and smallest remaining real parts becomes the
                        // stream's score.
                        MathNet.Numerics.IntegralTransforms.Fourier.Forward(_Test);
                        double[] _Test_Re = _Test.Select(s => s.Real).Skip(1).ToArray();
                        double FFT_Hr = Math.Abs(_Test_Re.Max() - _Test_Re.Min());
                        #endregion
                        #region   FFT_Br
                        Complex[] _Test1 = _Bed_lst_br.ToArray().Select(br => new Complex(br, 0)).ToArray();

                        MathNet.Numerics.IntegralTransforms.Fourier.Forward(_Test1);
                        double[] _Test_Re1 = _Test1.Select(s => s.Real).Skip(1).ToArray();
                        // The breathing window gets the same spread score.
                        double FFT_Br = Math.Abs(_Test_Re1.Max() - _Test_Re1.Min());
                        #endregion
                        #region   FFT_Bm
                        // The bm and bs windows get the same score; both are divided by 100 below
                        // and drive the awake test.
                        Complex[] _Test2 = _Bed_lst_bm.ToArray().Select(r => new Complex(r, 0)).ToArray();

                        MathNet.Numerics.IntegralTransforms.Fourier.Forward(_Test2);
                        double[] _Test_Re2 = _Test2.Select(s => s.Real).Skip(1).ToArray();

                        double FFT_Bm = Math.Abs(_Test_Re2.Max() - _Test_Re2.Min());
                        #endregion
                        #region   FFT_SD
                        Complex[] _Test3 = _Bed_lst_bs.ToArray().Select(bs => new Complex(bs, 0)).ToArray();

                        MathNet.Numerics.IntegralTransforms.Fourier.Forward(_Test3);
                        double[] _Test_Re3 = _Test3.Select(s => s.Real).Skip(1).ToArray();

                        double FFT_SD = Math.Abs(_Test_Re3.Max() - _Test_Re3.Min());
                        #endregion
                        //end
                        #region FFT值管理
                        if (FFT_Hr < 5)
                        {
                            // A heart-rate or breathing score below 5 is lifted by intBaseline,
                            // the baseline average saved by the previous estimation pass further
                            // down.
                            FFT_Hr = FFT_Hr + intBaseline;
                        }
                        if (FFT_Br < 5)
                        {
                            FFT_Br = FFT_Br + intBaseline;
                        }

                        FFT_Bm = FFT_Bm / 100;
                        FFT_SD = FFT_SD / 100;
                        #endregion

                        // The two scaled movement scores are published through these two result
                        // fields.
                        _return.Bed_Hr_SD = FFT_Bm;
                        _return.Bed_Br_SD = FFT_SD;

                        // The combined score is one third of the heart-rate plus breathing score,
                        // rounded to 2 places; the baseline history takes it capped at 55, while
                        // the 15-value smoothing list below takes it uncapped.
                        double _ave_bed_Temp = Math.Round((FFT_Hr + FFT_Br) / 3, 2);
                        if (_ave_bed_Temp > 55)
                        {
                            _lst_Bed_Baseline_All.Add(55);
                        }
                        else
                        {
                            _lst_Bed_Baseline_All.Add(_ave_bed_Temp);
                        }

                        #region 判定23时后脉动，且基线小时N2
                        // Calibration runs while is_Bed_Baseline_Real is false and the baseline
                        // history reaches 90 values. An average above 50 drops the oldest 55,
                        // leaving 35, so 55 more passes are needed before the next try. Otherwise
                        // the flag is set and the oldest 30 are dropped.
                        if (_lst_Bed_Baseline_All.Count == 90 && is_Bed_Baseline_Real == false)
                        {
                            if (_lst_Bed_Baseline_All.Average() > 50)
                            {
                                _lst_Bed_Baseline_All.RemoveRange(0, 55);
                            }
                            else
                            {
                                if (is_Bed_Baseline_Real == false)
                                {
                                    is_Bed_Baseline_Real = true;
                                    _lst_Bed_Baseline_All.RemoveRange(0, 30);
                                }
                                // The remaining 60 baseline values are scored by FFT spread like
                                // the streams; a spread under 23 switches the N2 and N3
                                // proportions to 1.1 and 0.85. Once calibrated, the history is no
                                // longer trimmed here and keeps growing by one per pass.
                                Complex[] _Test4 = _lst_Bed_Baseline_All.ToArray().Select(sb => new Complex(sb, 0)).ToArray();

                                MathNet.Numerics.IntegralTransforms.Fourier.Forward(_Test4);
                                double[] _Test_Re4 = _Test4.Select(s => s.Real).Skip(1).ToArray();

                                double _ave_Baseline = Math.Abs(_Test_Re4.Max() - _Test_Re4.Min());
                                if (_ave_Baseline < 23)
                                {
                                    _asamples_Proportion_N2 = 1.1;
                                    _asamples_Proportion_N3 = 0.85;
                                }
                            }
                        }
                        #endregion
                        // Stage thresholds follow the baseline average. Worked example: average 40
                        // with proportions 1.1 and 0.85 gives N2 44 and N3 34, and intBaseline
                        // becomes 40 for the next pass.
                        _dou_Baseline_N2 = Math.Round(_lst_Bed_Baseline_All.Average() * _asamples_Proportion_N2, 2);
                        _dou_Baseline_N3 = Math.Round(_lst_Bed_Baseline_All.Average() * _asamples_Proportion_N3, 2);
                        intBaseline = Math.Round(_lst_Bed_Baseline_All.Average(), 2);

                        _return.Bed_Bm_SD = _lst_Bed_Baseline_All.Average();
                        // _Bed_Temp keeps the newest 15 combined scores; their average, rounded by
                        // Convert.ToInt32, is the value compared with the thresholds.
                        _Bed_Temp.Add(_ave_bed_Temp);
                        if (_Bed_Temp.Count > 15)
                        {
                            _Bed_Temp.RemoveRange(0, 1);
                        }
                        _return.Bed_Real_Time_Complex = Convert.ToInt32(_Bed_Temp.Average());
                        // At or below N3 gives stage 0, up to N2 stage 1, above N2 stage 3. With
                        // thresholds 34 and 44, a value of 30 gives 0, 40 gives 1 and 45 gives 3.
                        if (_return.Bed_Real_Time_Complex <= _dou_Baseline_N3)
                        {
                            _Now_Sleep_Bed_Stages = 0;
                        }
                        else if (_return.Bed_Real_Time_Complex > _dou_Baseline_N3 && _return.Bed_Real_Time_Complex <= _dou_Baseline_N2)
                        {
                            _Now_Sleep_Bed_Stages = 1;
                        }
                        else if (_return.Bed_Real_Time_Complex > _dou_Baseline_N2)
                        {
                            _Now_Sleep_Bed_Stages = 3;
                        }

                        // While a wake-up override is active, int_Replace_Value replaces the
                        // threshold stage on int_WakeUp_All passes, counted by int_WakeUp_Now; the
                        // pass after the last one only resets the override. Movement and history
                        // rules below can still change the stage.
                        if (isWakeUp)
                        {
                            if (int_WakeUp_Now < int_WakeUp_All)
                            {
                                _Now_Sleep_Bed_Stages = int_Replace_Value;
                                int_WakeUp_Now++;
                            }
                            else
                            {
                                isWakeUp = false;
                                int_WakeUp_Now = 0;
                            }
                        }

                        #region 状态判定
                        // _is_N3 selects the larger of the two sets for these three values.
                        double dou_N3_N2 = 5.0;
                        double dou_N3_N1 = 6.0;
                        double dou_N3_N0 = 7.0;
                        if (_is_N3)
                        {
                            dou_N3_N2 = 5.5;
                            dou_N3_N1 = 6.5;
                            dou_N3_N0 = 7.5;
                        }

                        // High movement scores force awake (4): both above 90, their sum above
                        // 210, the bs score above 150, or a bs score above 90 while the stage
                        // history holds 360 entries or fewer.
                        if ((FFT_Bm > 90 && FFT_SD > 90) || FFT_Bm + FFT_SD > 210 || FFT_SD > 150 || (FFT_SD > 90 && _Bed_Sleep_Stages.Count <= 360))
                        {

                            _Now_Sleep_Bed_Stages = 4;

                            // Awake drops 1200 window samples here and 300 more after this block,
                            // which empties a 1500-sample window, so the next estimate uses only
                            // samples taken after the movement.
                            _Bed_lst_hr.RemoveRange(0, 1200);
                            _Bed_lst_br.RemoveRange(0, 1200);
                            _Bed_lst_bm.RemoveRange(0, 1200);
                            _Bed_lst_bs.RemoveRange(0, 1200);
                        }
                        else
                        {
                            // While the history has no entry at or below 1, which also counts -1
                            // signal-loss entries, a stage 3 is reported as 2.
                            if (_Bed_Sleep_Stages.Count(s => s <= 1) == 0)
                            {
                                if (_Now_Sleep_Bed_Stages == 3)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }
                            }
                            // The previous call's stage limits jumps: after empty bed (5) any
                            // stage other than 2, 4 or 5 becomes 2.
                            if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 5)
                            {

                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 4)
                            {
                                // After awake (4) the same rule applies, and it also starts an
                                // override holding stage 2 for 4 to 7 passes, since Random.Next(4,
                                // 8) excludes its upper bound.
                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                    isWakeUp = true;
                                    int_WakeUp_All = rd_WakeUp.Next(4, 8);
                                    int_Replace_Value = 2;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 0)
                            {
                                // After stage 0, awake is softened to 2 and stage 3 to 1; after
                                // stage 3, a direct drop to 0 becomes 1.
                                if (_Now_Sleep_Bed_Stages == 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                }

                                if (_Now_Sleep_Bed_Stages == 3)
                                {
                                    _Now_Sleep_Bed_Stages = 1;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 3)
                            {
                                if (_Now_Sleep_Bed_Stages == 0)
                                {
                                    _Now_Sleep_Bed_Stages = 1;
                                }
                            }

                            // A 3 following 0 or 2 is held at 1, with an override repeating 1 for
                            // 4 to 6 passes.
                            if ((_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count() - 1] == 2) && _Now_Sleep_Bed_Stages == 3)
                            {
                                _Now_Sleep_Bed_Stages = 1;
                                isWakeUp = true;
                                int_WakeUp_All = rd_WakeUp.Next(4, 7);
                                int_Replace_Value = 1;
                            }
                        }



                        // The window slides forward by 300 samples on every estimate, so the next
                        // estimate comes six calls later.
                        _Bed_lst_hr.RemoveRange(0, 300);
                        _Bed_lst_br.RemoveRange(0, 300);
                        _Bed_lst_bm.RemoveRange(0, 300);
                        _Bed_lst_bs.RemoveRange(0, 300);
                    }

                    // _is_N3 latches on after a stage 1 and is released by awake or empty bed;
                    // this check runs on every valid call, not only on estimating ones.
                    if (!_is_N3 && _Now_Sleep_Bed_Stages == 1)
                    {
                        _is_N3 = true;
                    }

                    if (_is_N3 && (_Now_Sleep_Bed_Stages == 4 || _Now_Sleep_Bed_Stages == 5))
                    {
                        _is_N3 = false;
                    }

                    #endregion
                    // The stage is stored even when no estimate ran this call, so the previous
                    // value repeats between estimates.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);

                    // Trend outputs are set to 0 in this branch.
                    _return.Bed_Hr_Trend = 0;
                    _return.Bed_Br_Trend = 0;
                    _return.Bed_Bm_Trend = 0;
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];

                }
                // Both stage outputs carry the same value, from whichever branch ran.
                _return.Sleep_Stages = _return.Bed_Sleep_Stages;
                // is_Deep_Sleep is never cleared in this method, so after the first stage 0 or 1,
                // a later stage 2 gets the general sleep label instead of the earlier one.
                if (_return.Bed_Sleep_Stages == 0 || _return.Bed_Sleep_Stages == 1)
                {
                    is_Deep_Sleep = true;
                }
                // Stages 5 and 4 get their own labels, 2 depends on is_Deep_Sleep, -1 marks signal
                // loss and -2 a data fault, and 0, 1 and 3 fall to the default sleep label; this
                // method itself never sets -2.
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
                // _Model_Time grows by 10 on every call that completes; an exception skips this,
                // leaving the clock unchanged.
                _Model_Time = _Model_Time + 10;
                _return.Model_Time = TimeSpan.FromSeconds(_Model_Time);


            }
            catch (Exception ex)
            {
                string s = ex.StackTrace;
                // Any exception, including too few samples in a _temp list, ends the call with its
                // text in ErrMessage; field changes made before the failure remain in place.
                _return.ErrMessage = ex.ToString();
            }
        }
       
    }
}
