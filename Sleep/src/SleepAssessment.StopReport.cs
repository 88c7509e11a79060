/*
 * Rebuilds one mattress sleep report. It expands the stored period list into a 10-second stage
 * timeline, re-stages each in-bed stretch of the complex signal using the segments returned by
 * Rwave.WList, smooths the stages in two passes, and regenerates the heart and breath point
 * strings slot by slot. Cough, turn-over and body-movement events are parsed into the shared
 * _lst_Bed_Coughs_ALL, _lst_Bed_Turn_Over_ALL and _lst_Bed_Body_Movement_ALL fields, which this
 * method appends to and does not clear. Those events are then used to drop breath and heart
 * warnings that lie near them. Times past midnight are shifted one day forward while they are
 * compared, folded back before output, and everything is written to Repaint_MattressReportBase at
 * the very end.
 */
using ESleep.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sleep
{
    public partial class SleepAssessment : SleepParameter
    {
        /// <summary>
        /// 初次判断睡眠分类
        /// </summary>
        private void Stop_CalculationData(MattressReportBase vMattressReportBase, List<double> vBed_Complex_All)
        {
            // Every exception in the method lands in the empty catch at the bottom and is dropped.
            // Repaint_MattressReportBase is assigned only in the last region, so a failure
            // anywhere earlier leaves it as it was, while the shared event lists may already hold
            // what was parsed.
            try
            {
                #region 调整睡眠阶段数据
                int i = 0, j = 0;
                string timearray;
                int status_temp_time;
                List<StatusData1> pList = new List<StatusData1>();
                List<StatusData2> pList1 = new List<StatusData2>();
                TimeSpan starttime0 = TimeSpan.Zero;
                // oneday unwraps times that have passed midnight; addten, despite its name, holds
                // one minute and is the margin used when matching warnings against coughs,
                // turn-overs and movements.
                TimeSpan oneday = TimeSpan.Parse("1.00:00:00");
                TimeSpan addten = TimeSpan.Parse("00:01:00");

                #region 睡眠状态
                //睡眠阶段
                _Bed_Sleep_Stages.Clear();
                // period_json is the only input that can end the method early; the other JSON
                // fields below are treated as empty lists when null or empty.
                timearray = vMattressReportBase.period_json;

                // Returning here leaves _Bed_Sleep_Stages empty and does not touch
                // Repaint_MattressReportBase.
                if (timearray == null || timearray == "" || timearray == "[]")
                {
                    return;
                }
                pList = new List<StatusData1>();
                // Each entry carries a status and a two-element time array holding the start and
                // end as times of day.
                pList = JsonConvert.DeserializeObject<List<StatusData1>>(timearray);
                status_temp_time = 0;
                if (pList.Count > 0)
                {
                    // starttime0, the start of the first period, is slot 0 of every timeline built
                    // below and the reference for deciding whether an event time belongs to the
                    // next day; with an empty array it stays zero.
                    starttime0 = pList[0].time[0];
                }
                for (i = 0; i < pList.Count; i++)
                {
                    // An end earlier than its start means the period crosses midnight, so one day
                    // is added. Example: 23:59:00 to 00:01:00 gives 60 + 86400 − 86340 = 120
                    // seconds, i.e. 12 slots.
                    if (pList[i].time[1].TotalSeconds < pList[i].time[0].TotalSeconds)
                    {
                        status_temp_time = (int)(pList[i].time[1].TotalSeconds + oneday.TotalSeconds - pList[i].time[0].TotalSeconds) / 10;
                    }
                    else
                    {
                        // The cast binds before the division, so the result counts whole 10-second
                        // slots and drops any remainder: 125 seconds gives 12 slots.
                        status_temp_time = (int)(pList[i].time[1].TotalSeconds - pList[i].time[0].TotalSeconds) / 10;
                    }

                    for (j = 0; j < status_temp_time; j++)
                    {
                        // Each slot repeats the period's status, so _Bed_Sleep_Stages becomes a
                        // 10-second timeline starting at starttime0, with the periods laid end to
                        // end in array order.
                        _Bed_Sleep_Stages.Add(pList[i].status);
                    }
                }
                #endregion

                #region 咳嗽
                timearray = vMattressReportBase.cough_json;
                pList = new List<StatusData1>();
                // A null or empty string and a JSON null both give an empty list, so missing
                // coughs simply skip this loop.
                pList = string.IsNullOrEmpty(timearray) ? new List<StatusData1>() : (JsonConvert.DeserializeObject<List<StatusData1>>(timearray) ?? new List<StatusData1>());
                Bed_Cough bcough = new Bed_Cough();
                for (i = 0; i < pList.Count; i++)
                {
                    bcough = new Bed_Cough();
                    bcough.Cough_Level = pList[i].status;
                    // A time earlier than starttime0 is taken to be after midnight and moved one
                    // day on, keeping all events on one increasing axis. Example: with starttime0
                    // at 22:00, a cough at 01:30 becomes 1.01:30:00.
                    bcough.Cough_Time_Start = pList[i].time[0] >= starttime0 ? pList[i].time[0] : pList[i].time[0] + oneday;
                    bcough.Cough_Time_End = pList[i].time[1] >= starttime0 ? pList[i].time[1] : pList[i].time[1] + oneday;
                    _lst_Bed_Coughs_ALL.Add(bcough);
                }
                #endregion

                #region 翻身
                timearray = vMattressReportBase.position_json;
                pList1 = new List<StatusData2>();
                // Turn-overs use StatusData2, whose time is a single moment instead of a start/end
                // pair.
                pList1 = string.IsNullOrEmpty(timearray) ? new List<StatusData2>() : (JsonConvert.DeserializeObject<List<StatusData2>>(timearray) ?? new List<StatusData2>());
                Bed_Turn_Over bturn_over = new Bed_Turn_Over();
                for (i = 0; i < pList1.Count; i++)
                {
                    bturn_over = new Bed_Turn_Over();
                    bturn_over.Turn_Over_Level = pList1[i].status;
                    // Same next-day shift as for coughs, applied to the single turn-over moment.
                    bturn_over.Turn_Over_Time = pList1[i].time >= starttime0 ? pList1[i].time : pList1[i].time + oneday;
                    _lst_Bed_Turn_Over_ALL.Add(bturn_over);
                }
                #endregion

                #region 体动
                timearray = vMattressReportBase.move_points;
                pList1 = new List<StatusData2>();
                // move_points is parsed in the same StatusData2 form as turn-overs and shifted the
                // same way.
                pList1 = string.IsNullOrEmpty(timearray) ? new List<StatusData2>() : (JsonConvert.DeserializeObject<List<StatusData2>>(timearray) ?? new List<StatusData2>());
                Bed_Body_Movement bbody_movement = new Bed_Body_Movement();
                for (i = 0; i < pList1.Count; i++)
                {
                    bbody_movement = new Bed_Body_Movement();
                    bbody_movement.Body_Movement_Level = pList1[i].status;
                    bbody_movement.Body_Movement_Time = pList1[i].time >= starttime0 ? pList1[i].time : pList1[i].time + oneday;
                    _lst_Bed_Body_Movement_ALL.Add(bbody_movement);
                }
                #endregion

                #region 先获取未调整心律时间
                timearray = vMattressReportBase.breath_warn;
                List<StatusData1> bw_ls = new List<StatusData1>();
                // Breath warnings stay as StatusData1 objects and are shifted in place, so these
                // same objects are later filtered, folded back to time of day and serialised.
                bw_ls = string.IsNullOrEmpty(timearray) ? new List<StatusData1>() : (JsonConvert.DeserializeObject<List<StatusData1>>(timearray) ?? new List<StatusData1>());
                for (i = 0; i < bw_ls.Count; i++)
                {
                    bw_ls[i].time[0] = bw_ls[i].time[0] >= starttime0 ? bw_ls[i].time[0] : bw_ls[i].time[0] + oneday;
                    bw_ls[i].time[1] = bw_ls[i].time[1] >= starttime0 ? bw_ls[i].time[1] : bw_ls[i].time[1] + oneday;
                }

                timearray = vMattressReportBase.heart_warn;
                List<HeartWarnStatusData> hw_ls = new List<HeartWarnStatusData>();
                // Heart warnings get the same in-place next-day shift; they are folded back only
                // after their own filtering near the end.
                hw_ls = string.IsNullOrEmpty(timearray) ? new List<HeartWarnStatusData>() : (JsonConvert.DeserializeObject<List<HeartWarnStatusData>>(timearray) ?? new List<HeartWarnStatusData>());
                for (i = 0; i < hw_ls.Count; i++)
                {
                    hw_ls[i].time[0] = hw_ls[i].time[0] >= starttime0 ? hw_ls[i].time[0] : hw_ls[i].time[0] + oneday;
                    hw_ls[i].time[1] = hw_ls[i].time[1] >= starttime0 ? hw_ls[i].time[1] : hw_ls[i].time[1] + oneday;
                }

                #endregion
                #endregion

                #region 最新算法判断睡眠分期
                int temp_count = 0;
                int time_length = 0;
                // The three branches together pick the smaller of the two lengths, so only slots
                // present in both the complex signal and the stage timeline are staged.
                if (vBed_Complex_All.Count < _Bed_Sleep_Stages.Count)
                {
                    time_length = vBed_Complex_All.Count;
                }
                else if (vBed_Complex_All.Count > _Bed_Sleep_Stages.Count)
                {
                    time_length = _Bed_Sleep_Stages.Count;
                }
                else
                {
                    time_length = vBed_Complex_All.Count;
                }
                for (temp_count = 0; temp_count < time_length; temp_count++)
                {
                    // Convert.ToInt32 rounds each double to the nearest integer, with halves going
                    // to the even neighbour. Values are appended, so _Bed_Sleep_Stages alignment
                    // holds only if _lst_Bed_Complex_All starts empty; the split loop below
                    // empties it again.
                    _lst_Bed_Complex_All.Add(Convert.ToInt32(vBed_Complex_All[temp_count]));
                }

                #region 算法数据转睡眠分期数据
                int m = 0, n = 0;
                TwoList Rwave_result = new TwoList();
                List<List<int>> vlist = new List<List<int>>();
                int temp_position = 0;
                // Every slot before the first positive value takes that value, so the series opens
                // with data. If no value is positive, FindIndex gives -1 and nothing is filled.
                temp_position = _lst_Bed_Complex_All.FindIndex(x => x > 0);
                for (m = 0; m < temp_position; m++)
                {
                    _lst_Bed_Complex_All[m] = _lst_Bed_Complex_All[temp_position];
                }
                // Off-bed (4), in-bed (5) and unknown (-1) stages overwrite the signal with the
                // markers -1, -2 and -3; every other stage keeps its signal value, so a positive
                // value now means the slot is to be staged.
                for (m = 0; m < time_length; m++)
                {
                    switch (_Bed_Sleep_Stages[m])
                    {
                        case 4:
                            //离床
                            _lst_Bed_Complex_All[m] = -1;
                            break;
                        case 5:
                            //在床
                            _lst_Bed_Complex_All[m] = -2;
                            break;
                        case -1:
                            //未知
                            _lst_Bed_Complex_All[m] = -3;
                            break;
                    }
                }
                int headtime = 0, endtime_temp = 0;
                // Cuts the series into consecutive chunks until it is empty. A chunk that starts
                // with a positive value runs up to the first negative marker, so zeros inside it
                // stay with it; any other chunk runs up to the next positive value. With no
                // positive or no negative value left, the rest becomes one chunk.
                do
                {
                    headtime = _lst_Bed_Complex_All.FindIndex(x => x > 0);
                    if (headtime == 0)
                    {
                        endtime_temp = _lst_Bed_Complex_All.FindIndex(x => x < 0);
                        if (endtime_temp == -1)
                        {
                            vlist.Add(_lst_Bed_Complex_All.GetRange(0, _lst_Bed_Complex_All.Count));
                            _lst_Bed_Complex_All.RemoveRange(0, _lst_Bed_Complex_All.Count);
                        }
                        else
                        {
                            vlist.Add(_lst_Bed_Complex_All.GetRange(0, endtime_temp));
                            _lst_Bed_Complex_All.RemoveRange(0, endtime_temp);
                        }
                    }
                    else if (headtime == -1)
                    {
                        vlist.Add(_lst_Bed_Complex_All.GetRange(0, _lst_Bed_Complex_All.Count));
                        _lst_Bed_Complex_All.RemoveRange(0, _lst_Bed_Complex_All.Count);
                    }
                    else
                    {
                        vlist.Add(_lst_Bed_Complex_All.GetRange(0, headtime));
                        _lst_Bed_Complex_All.RemoveRange(0, headtime);
                    }

                } while (_lst_Bed_Complex_All.Count > 0);


                // vburden collects the new stage for every slot, chunk after chunk, and replaces
                // _Bed_Sleep_Stages afterwards.
                List<int> vburden = new List<int>();
                int burden_tempcount = 0;
                for (m = 0; m < vlist.Count; m++)
                {
                    burden_tempcount = vlist[m].Count;
                    // Only the first value decides how a whole chunk is handled, so a chunk led by
                    // zero goes to the staging branch.
                    if (vlist[m][0] < 0)
                    {
                        for (n = 0; n < burden_tempcount; n++)
                        {
                            switch (vlist[m][n])
                            {
                                // Markers are turned back into their original stages; any other
                                // value inside such a chunk is recorded as unknown (-1).
                                case -1:
                                    vburden.Add(4);//离床
                                    break;
                                case -2:
                                    vburden.Add(5);//在床
                                    break;
                                case -3:
                                    vburden.Add(-1);//未知
                                    break;
                                default:
                                    vburden.Add(-1);//未知
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // 60 slots are 10 minutes; a shorter stretch is marked 4 throughout
                        // instead of being staged.
                        if (burden_tempcount > 0 && burden_tempcount < 60)
                        {
                            //小于10分钟不做睡眠分期
                            for (n = 0; n < burden_tempcount; n++)
                            {
                                vburden.Add(4);//离床
                            }
                        }
                        else
                        {
                            // Rwave.WList gets the chunk and a length capped at 180 slots (30
                            // minutes): a 100-slot chunk passes 100, a 500-slot chunk passes 180.
                            if (burden_tempcount >= 60 && burden_tempcount < 180)
                            {
                                Rwave_result = Rwave.WList(vlist[m], burden_tempcount);
                            }
                            else
                            {
                                Rwave_result = Rwave.WList(vlist[m], 180);
                            }

                            // wave_time1/wave_time2 bound the current segment and
                            // wave_max1/wave_max2 are the values at its ends. These counters are
                            // declared per chunk, so tempwake_count and waketime_count carry over
                            // all segments of one chunk and restart with the next.
                            int wave_time1 = 0;
                            int wave_time2 = 0;
                            double wave_max1 = 0;
                            double wave_max2 = 0;
                            double qx_max = 0;
                            double qx_min = 0;
                            double jx_max = 0;
                            double jx_min = 0;
                            int tempwake_count = 30;
                            int waketime_count = 0;
                            //add 120/240增加慢波幅度判断条件
                            double a = 0;
                            double b = 0;
                            int k1 = 0;

                            // Consecutive entries of two_index_list bound each segment, and
                            // two_wave_list is read by slot position. The first segment emits
                            // slots from 0 and each later one from its left boundary, so a chunk
                            // gets one stage per slot up to its last boundary plus the trailing 1
                            // after the loop; fewer than two boundaries add only that 1.
                            for (n = 0; n < Rwave_result.two_index_list.Count - 1; n++)
                            {
                                wave_time1 = Rwave_result.two_index_list[n];
                                wave_time2 = Rwave_result.two_index_list[n + 1];
                                if (n == 0)
                                {
                                    // Only in the first segment is the left end read one slot
                                    // further on for its amplitude; the stages emitted still start
                                    // at slot 0.
                                    wave_time1++;
                                }
                                wave_max1 = Rwave_result.two_wave_list[wave_time1];
                                wave_max2 = Rwave_result.two_wave_list[wave_time2];
                                // qx_max and qx_min are the higher and lower of the two end
                                // values, whichever end they sit at.
                                if (wave_max1 >= wave_max2)
                                {
                                    qx_max = wave_max1;
                                    qx_min = wave_max2;
                                }
                                else
                                {
                                    qx_max = wave_max2;
                                    qx_min = wave_max1;
                                }
                                // k1 is the segment length in slots: under 120 (20 minutes) the
                                // band narrows 20% from the top only, over 240 (40 minutes) 15%
                                // from each side, and from 120 to 240 20% from each side.
                                k1 = wave_time2 - wave_time1;
                                if (k1 < 120)
                                {
                                    a = 0.2;
                                    b = 0;
                                }
                                else if (k1 > 240)
                                {
                                    a = 0.15;
                                    b = 0.15;
                                }
                                else
                                {
                                    a = 0.2;
                                    b = 0.2;
                                }
                                // Example: ends 100 and 50 with k1 = 150 give a = b = 0.2, so
                                // jx_max = 100 − 10 = 90 and jx_min = 50 + 10 = 60; values
                                // strictly between 60 and 90 are mid, 60 or less low, 90 or more
                                // high.
                                jx_max = qx_max - (qx_max - qx_min) * a;
                                jx_min = qx_min + (qx_max - qx_min) * b;

                                //前半段加入判断，第一个波形之前赋值为2
                                if (n == 0)
                                {
                                    #region 为0时
                                    // The first min(30, wave_time2) slots of the chunk become
                                    // stage 2. If the first segment is shorter than 30,
                                    // tempwake_count records how many were written and the later
                                    // segments keep writing 2 until it reaches 30.
                                    if (wave_time2 < 30)
                                    {
                                        tempwake_count = wave_time2;
                                    }
                                    // When the first segment rises, every slot after the stage-2
                                    // lead is 1, and each one counts toward waketime_count.
                                    if (wave_max1 < wave_max2)
                                    {
                                        for (j = 0; j < tempwake_count; j++)
                                        {
                                            vburden.Add(2);
                                        }
                                        for (j = tempwake_count; j < wave_time2; j++)
                                        {
                                            vburden.Add(1);
                                            waketime_count++;
                                        }
                                    }
                                    else
                                    {
                                        for (j = 0; j < tempwake_count; j++)
                                        {
                                            vburden.Add(2);
                                        }
                                        for (j = tempwake_count; j < wave_time2; j++)
                                        {
                                            // In a falling or level first segment, mid values are
                                            // 1, low values are 1 until waketime_count reaches 30
                                            // and 0 after that, and high values are always 1.
                                            if (Rwave_result.two_wave_list[j] < jx_max && Rwave_result.two_wave_list[j] > jx_min)
                                            {
                                                vburden.Add(1);
                                                waketime_count++;
                                            }
                                            else if (Rwave_result.two_wave_list[j] <= jx_min)
                                            {
                                                // waketime_count works as a quota: 30 slots must
                                                // have been counted as 1 through these branches
                                                // before any low slot may become 0.
                                                if (waketime_count < 30)
                                                {
                                                    vburden.Add(1);
                                                    waketime_count++;
                                                }
                                                else
                                                {
                                                    vburden.Add(0);
                                                }
                                            }
                                            else
                                            {
                                                vburden.Add(1);
                                                waketime_count++;
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region 循环时
                                    // Segment 1 differs from later segments in one rule only: a
                                    // high value in a falling segment is always 1.
                                    if (n == 1)
                                    {
                                        for (j = wave_time1; j < wave_time2; j++)
                                        {
                                            // Carries on the stage-2 lead left unfinished by a
                                            // first segment shorter than 30 slots.
                                            if (tempwake_count < 30)
                                            {
                                                vburden.Add(2);
                                                tempwake_count++;
                                            }
                                            else
                                            {
                                                if (Rwave_result.two_wave_list[j] < jx_max && Rwave_result.two_wave_list[j] > jx_min)
                                                {
                                                    // Mid values are 1 here but, unlike in the first
                                                    // segment, they do not count toward the quota.
                                                    vburden.Add(1);
                                                }
                                                else if (Rwave_result.two_wave_list[j] <= jx_min)
                                                {
                                                    // In the last segment (n equal to Count − 2) a
                                                    // falling segment's low values are always 1, without
                                                    // counting toward the quota.
                                                    if (n == Rwave_result.two_index_list.Count - 2 && wave_max1 > wave_max2)
                                                    {
                                                        vburden.Add(1);
                                                    }
                                                    else
                                                    {
                                                        if (waketime_count < 30)
                                                        {
                                                            vburden.Add(1);
                                                            waketime_count++;
                                                        }
                                                        else
                                                        {
                                                            vburden.Add(0);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // High values are forced to 1 in a falling segment 1
                                                    // or a rising last segment; otherwise they are 1
                                                    // while the quota is below 30, then 3.
                                                    if (n == 1 && wave_max1 > wave_max2)
                                                    {
                                                        vburden.Add(1);
                                                    }
                                                    else if (n == Rwave_result.two_index_list.Count - 2 && wave_max1 < wave_max2)
                                                    {
                                                        vburden.Add(1);
                                                    }
                                                    else
                                                    {
                                                        if (waketime_count < 30)
                                                        {
                                                            vburden.Add(1);
                                                            waketime_count++;
                                                        }
                                                        else
                                                        {
                                                            vburden.Add(3);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same rules as for segment 1, minus the falling-segment
                                        // rule for high values.
                                        for (j = wave_time1; j < wave_time2; j++)
                                        {
                                            if (tempwake_count < 30)
                                            {
                                                vburden.Add(2);
                                                tempwake_count++;
                                            }
                                            else
                                            {
                                                if (Rwave_result.two_wave_list[j] < jx_max && Rwave_result.two_wave_list[j] > jx_min)
                                                {
                                                    vburden.Add(1);
                                                }
                                                else if (Rwave_result.two_wave_list[j] <= jx_min)
                                                {
                                                    if (n == Rwave_result.two_index_list.Count - 2 && wave_max1 > wave_max2)
                                                    {
                                                        vburden.Add(1);
                                                    }
                                                    else
                                                    {
                                                        if (waketime_count < 30)
                                                        {
                                                            vburden.Add(1);
                                                            waketime_count++;
                                                        }
                                                        else
                                                        {
                                                            vburden.Add(0);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (n == Rwave_result.two_index_list.Count - 2 && wave_max1 < wave_max2)
                                                    {
                                                        vburden.Add(1);
                                                    }
                                                    else
                                                    {
                                                        if (waketime_count < 30)
                                                        {
                                                            vburden.Add(1);
                                                            waketime_count++;
                                                        }
                                                        else
                                                        {
                                                            vburden.Add(3);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                            }
                            //结束时，离床时段结束点赋值为WAKE
                            vburden.Add(1);
                        }
                    }
                }

                // From here _Bed_Sleep_Stages holds this unsmoothed staging; the breath-warning
                // check further down reads it rather than the smoothed result.
                _Bed_Sleep_Stages.Clear();
                _Bed_Sleep_Stages.AddRange(vburden);

                List<int> vsleepstages = new List<int>();
                List<int> vsleepstages_adjustment = new List<int>();
                vsleepstages_adjustment.AddRange(_Bed_Sleep_Stages);
                //第一次
                int Sleep_Stages_Now = 0;
                int Sleep_Stages_Last = 0;
                int Sleep_Stages_Next = 0;
                int l = 0;
                int k = 0;
                int Sleep_Stages_Now_Start = 0;
                int Sleep_Stages_Last_Length = 0;
                int Sleep_Stages_Next_Length = 0;
                int Sleep_Stages_Fill = 0;
                // 10 never occurs as a stage, so as an end marker it guarantees that FindIndex for
                // the end of a run always finds an index and that the loop knows when to stop.
                vsleepstages_adjustment.Add(10); //结束标志
                do
                {
                    Sleep_Stages_Now = vsleepstages_adjustment[0];
                    if (Sleep_Stages_Now == 10) { vsleepstages_adjustment.Clear(); }
                    else
                    {
                        // The test is true for 2, 4, 5, -1 and any value outside 0, 1 and 3; such
                        // runs are copied unchanged and become the previous run for the next step.
                        // Only runs of 0, 1 or 3 may be rewritten.
                        if (!(Sleep_Stages_Now < 4 && Sleep_Stages_Now != 2) || Sleep_Stages_Now < 0)
                        {
                            Sleep_Stages_Now_Start = vsleepstages_adjustment.FindIndex(x => x == Sleep_Stages_Now);
                            l = vsleepstages_adjustment.FindIndex(x => x != Sleep_Stages_Now);
                            // The run starts at index 0, so k is simply its length, found as the
                            // first index holding a different value.
                            k = l - Sleep_Stages_Now_Start;
                            vsleepstages.AddRange(vsleepstages_adjustment.GetRange(0, k));
                            vsleepstages_adjustment.RemoveRange(0, k);
                            Sleep_Stages_Last = Sleep_Stages_Now;
                            Sleep_Stages_Last_Length = k;
                            Sleep_Stages_Fill = Sleep_Stages_Now;
                        }
                        else
                        {
                            Sleep_Stages_Now_Start = vsleepstages_adjustment.FindIndex(x => x == Sleep_Stages_Now);
                            l = vsleepstages_adjustment.FindIndex(x => x != Sleep_Stages_Now);
                            k = l - Sleep_Stages_Now_Start;
                            // Runs of 30 or more slots (5 minutes) are kept; shorter ones are
                            // replaced by a value chosen from the runs before and after them.
                            if (k < 30)
                            {
                                vsleepstages_adjustment.RemoveRange(0, k);
                                // The next run is measured but left in the list, so it is still
                                // processed on its own in the next turn of the loop. When it is
                                // the end marker, no value differs from it and its length comes
                                // out as -1.
                                Sleep_Stages_Next = vsleepstages_adjustment[0];
                                Sleep_Stages_Now_Start = vsleepstages_adjustment.FindIndex(x => x == Sleep_Stages_Next);
                                l = vsleepstages_adjustment.FindIndex(x => x != Sleep_Stages_Next);
                                Sleep_Stages_Next_Length = l - Sleep_Stages_Now_Start;

                                #region
                                // Between two runs of the same stage: if either neighbour is
                                // longer than 30 slots the short run takes that stage; otherwise
                                // it takes Sleep_Stages_Fill as last set, which may come from an
                                // earlier run.
                                if (Sleep_Stages_Last == Sleep_Stages_Next)
                                {
                                    if (Sleep_Stages_Last_Length > 30 || Sleep_Stages_Next_Length > 30)
                                    {
                                        Sleep_Stages_Fill = Sleep_Stages_Last;
                                        for (j = 0; j < k; j++)
                                        {
                                            vsleepstages.Add(Sleep_Stages_Fill);//前后状态相同时，赋值该状态
                                        }
                                    }
                                    else
                                    {
                                        for (j = 0; j < k; j++)
                                        {
                                            vsleepstages.Add(Sleep_Stages_Fill);
                                        }
                                    }
                                }
                                else
                                {
                                    // Between different stages, a 1 after a 3, or a 1 between a 0
                                    // and a following 3, keeps its own value; otherwise the short
                                    // run takes the neighbour with the longer run, or keeps its
                                    // own value on a tie.
                                    if (Sleep_Stages_Last == 3 && (Sleep_Stages_Now == 1 || Sleep_Stages_Now == 2))
                                    {
                                        Sleep_Stages_Fill = Sleep_Stages_Now;
                                    }
                                    else if ((Sleep_Stages_Last == 0 && Sleep_Stages_Next == 3) && (Sleep_Stages_Now == 1 || Sleep_Stages_Now == 2))
                                    {
                                        Sleep_Stages_Fill = Sleep_Stages_Now;
                                    }
                                    else
                                    {
                                        // Example: previous 1 for 40 slots, current 3 for 10, next
                                        // 0 for 20 gives 40 > 20, so the ten slots become 1.
                                        // Against the end marker (length -1) the previous run wins
                                        // unless the rule above keeps the current value.
                                        Sleep_Stages_Fill = Sleep_Stages_Last_Length > Sleep_Stages_Next_Length ? Sleep_Stages_Last : (Sleep_Stages_Last_Length < Sleep_Stages_Next_Length ? Sleep_Stages_Next : Sleep_Stages_Now);
                                    }
                                    for (j = 0; j < k; j++)
                                    {
                                        vsleepstages.Add(Sleep_Stages_Fill);//前后状态不相同时，赋值持续长度长的状态，当持续长度相同时，赋值当前时间点状态
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                vsleepstages.AddRange(vsleepstages_adjustment.GetRange(0, k));
                                vsleepstages_adjustment.RemoveRange(0, k);
                            }
                            // Last and its length are set from this run's own stage, not the fill
                            // value, so the next short run is judged against the unsmoothed stage.
                            Sleep_Stages_Last = Sleep_Stages_Now;
                            Sleep_Stages_Last_Length = k;
                        }
                    }
                } while (vsleepstages_adjustment.Count > 0);

                //第二次
                vsleepstages_adjustment.AddRange(vsleepstages);
                vsleepstages_adjustment.Add(10);
                vsleepstages.Clear();
                do
                {
                    Sleep_Stages_Now = vsleepstages_adjustment[0];
                    if (Sleep_Stages_Now == 10)
                    {
                        vsleepstages_adjustment.Clear();
                    }
                    else
                    {
                        // Everything before the next run of 2 is copied unchanged; the end marker
                        // guarantees the end of that run is found.
                        Sleep_Stages_Now_Start = vsleepstages_adjustment.FindIndex(x => x == 2);
                        if (Sleep_Stages_Now_Start != -1)
                        {
                            vsleepstages.AddRange(vsleepstages_adjustment.GetRange(0, Sleep_Stages_Now_Start));
                            vsleepstages_adjustment.RemoveRange(0, Sleep_Stages_Now_Start);

                            l = vsleepstages_adjustment.FindIndex(x => x != 2);
                            // A leading run of 2 has no predecessor and is treated as following a
                            // 2, so it is kept.
                            Sleep_Stages_Last = vsleepstages.Count > 0 ? vsleepstages[vsleepstages.Count - 1] : 2;
                            // A run of 2 that directly follows 0 or 1 takes that stage for its
                            // whole length; after any other stage it stays 2. Example: 1,1,2,2,2,3
                            // becomes 1,1,1,1,1,3.
                            if (Sleep_Stages_Last != 0 && Sleep_Stages_Last != 1)
                            {
                                vsleepstages.AddRange(vsleepstages_adjustment.GetRange(0, l));
                                vsleepstages_adjustment.RemoveRange(0, l);
                            }
                            else
                            {
                                for (j = 0; j < l; j++)
                                {
                                    vsleepstages.Add(Sleep_Stages_Last);
                                }
                                vsleepstages_adjustment.RemoveRange(0, l);
                            }
                        }
                        else
                        {
                            // No 2 remains, so the rest is copied without the end marker, which
                            // ends the loop.
                            vsleepstages.AddRange(vsleepstages_adjustment.GetRange(0, vsleepstages_adjustment.Count - 1));
                            vsleepstages_adjustment.Clear();
                        }
                    }
                } while (vsleepstages_adjustment.Count > 0);

                #endregion
                #endregion

                #region 根据睡眠分期赋值，时间片：10秒 
                // A fresh end marker lets the loop below close the last real period when the value
                // changes to 10.
                vsleepstages.Add(10);
                int vstage = 10;
                TimeSpan xx = new TimeSpan();
                List<StatusData1> lst_StatusData = new List<StatusData1>();
                StatusData1 temp_StatusData = new StatusData1();
                List<TimeSpan> lst_Timearray = new List<TimeSpan>();
                vstage = vsleepstages[0];
                // xx walks forward 10 seconds per slot from starttime0 and is the timestamp
                // written for each slot.
                xx = starttime0;
                temp_StatusData.status = vstage;
                lst_Timearray.Add(xx);
                //点串
                string heartStr = "";
                string breathStr = "";
                string heartPoint = "";
                string breathPoint = "";

                _Bed_lst_hr_all.Clear();
                _Bed_lst_br_all.Clear();

                // Only the part after the first ';' is used, and its first comma-separated value
                // is skipped. Each remaining value is repeated 50 times, so 50 samples stand for
                // one 10-second slot.
                var heart_points_array = vMattressReportBase.heart_points.Split(';');
                var breath_points_array = vMattressReportBase.breath_points.Split(';');
                List<string> heart_points_list = heart_points_array[1].Split(',').ToList();
                List<string> breath_points_list = breath_points_array[1].Split(',').ToList();
                for (m = 1; m < heart_points_list.Count(); m++)
                {
                    for (n = 0; n < 50; n++)
                    {
                        _Bed_lst_hr_all.Add(Convert.ToDouble(heart_points_list[m]));
                    }
                }
                for (m = 1; m < breath_points_list.Count(); m++)
                {
                    for (n = 0; n < 50; n++)
                    {
                        _Bed_lst_br_all.Add(Convert.ToDouble(breath_points_list[m]));
                    }
                }

                // When the points cover fewer slots than the stages, both lists are padded with
                // their own last value, by the count worked out from the heart list.
                if (_Bed_lst_hr_all.Count < (vsleepstages.Count - 1) * 50)
                {
                    double hrtemp = _Bed_lst_hr_all[_Bed_lst_hr_all.Count - 1];
                    double brtemp = _Bed_lst_br_all[_Bed_lst_br_all.Count - 1];
                    int hrtempnum = (vsleepstages.Count - 1) * 50 - _Bed_lst_hr_all.Count;
                    for (m = 0; m < hrtempnum; m++)
                    {
                        _Bed_lst_hr_all.Add(hrtemp);
                        _Bed_lst_br_all.Add(brtemp);
                    }
                }

                int hrtemp1 = 0;
                int hrtemp2 = 0;
                int brtemp1 = 0;
                int brtemp2 = 0;
                Random rand = new Random();
                for (m = 0; m < vsleepstages.Count; m++)
                {
                    // An exception in one slot is swallowed; the period bookkeeping after this try
                    // still runs for that slot.
                    try
                    {
                        if (vsleepstages[m] != 10)
                        {
                            heartStr = heartStr + xx.ToString() + ",";
                            breathStr = breathStr + xx.ToString() + ",";

                            switch (vsleepstages[m])
                            {
                                case -1://未知
                                    heartPoint += "-1,";
                                    breathPoint += "-1,";
                                    break;
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 4:
                                    // Stages 0 to 4 get the rounded mean of the slot's 50 samples;
                                    // the first slot is written as is and only starts the chain of
                                    // previous values.
                                    if (m == 0)
                                    {
                                        hrtemp1 = Convert.ToInt32(_Bed_lst_hr_all.GetRange(m * 50, 50).Average());
                                        brtemp1 = Convert.ToInt32(_Bed_lst_br_all.GetRange(m * 50, 50).Average());
                                        heartPoint = heartPoint + hrtemp1.ToString() + ",";
                                        breathPoint = breathPoint + brtemp1.ToString() + ",";
                                        
                                        hrtemp2 = hrtemp1;
                                        brtemp2 = brtemp1;
                                    }
                                    else
                                    {
                                        hrtemp1 = Convert.ToInt32(_Bed_lst_hr_all.GetRange(m * 50, 50).Average());
                                        brtemp1 = Convert.ToInt32(_Bed_lst_br_all.GetRange(m * 50, 50).Average());
                                        // Means above 120 or below 30 are replaced by 70 plus
                                        // their last digit: 135 becomes 75 and 28 becomes 78.
                                        if (hrtemp1 > 120)
                                        {
                                            hrtemp1 = 70 + Convert.ToInt32(hrtemp1.ToString().Substring(hrtemp1.ToString().Length - 1, 1));
                                        }
                                        if (hrtemp1 < 30)
                                        {
                                            hrtemp1 = 70 + Convert.ToInt32(hrtemp1.ToString().Substring(hrtemp1.ToString().Length - 1, 1));
                                        }

                                        // A step of more than 5 from the previous written value is
                                        // cut to 3 or 4, since the upper bound of Random.Next is
                                        // exclusive: previous 70 and mean 80 give 73 or 74.
                                        if (hrtemp1 - hrtemp2 > 5)
                                        {
                                            rand = new Random();
                                            hrtemp1 = hrtemp2 + rand.Next(3, 5);
                                        }
                                        else if (hrtemp1 - hrtemp2 < -5)
                                        {
                                            rand = new Random();
                                            hrtemp1 = hrtemp2 - rand.Next(3, 5);
                                        }


                                        // Breath means above 30 or below 3 become 15 plus their
                                        // last digit: 42 gives 17, and 2 also gives 17.
                                        if (brtemp1 > 30)
                                        {
                                            brtemp1 = 15 + Convert.ToInt32(brtemp1.ToString().Substring(brtemp1.ToString().Length - 1, 1));
                                        }
                                        if (brtemp1 < 3)
                                        {
                                            brtemp1 = 15 + Convert.ToInt32(brtemp1.ToString().Substring(brtemp1.ToString().Length - 1, 1));
                                        }
                                                                                
                                        // Breath steps of more than 3 are cut to 1 or 2 in the
                                        // same way.
                                        if (brtemp1 - brtemp2 > 3)
                                        {
                                            rand = new Random();
                                            brtemp1 = brtemp2 + rand.Next(1, 3);
                                        }
                                        else if (brtemp1 - brtemp2 < -3)
                                        {
                                            rand = new Random();
                                            brtemp1 = brtemp2 - rand.Next(1, 3);
                                        }


                                        heartPoint = heartPoint + hrtemp1.ToString() + ",";
                                        breathPoint = breathPoint + brtemp1.ToString() + ",";

                                        // Only stages 0 to 4 update the previous values, so
                                        // unknown and in-bed slots leave the step limit tied to
                                        // the last real reading.
                                        hrtemp2 = hrtemp1;
                                        brtemp2 = brtemp1;
                                    }
                                    break;
                                // In-bed slots (5) write 0 for both values, while unknown slots
                                // (-1) write -1.
                                case 5:
                                    heartPoint += "0,";
                                    breathPoint += "0,";
                                    break;
                                case 10:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    // A period closes only when the stage changes: its end equals the next
                    // period's start, and xx is kept below one day.
                    if (vstage == vsleepstages[m])
                    {
                        xx += TimeSpan.Parse("00:00:10");
                        if (xx >= oneday) { xx = xx - oneday; }
                    }
                    else
                    {
                        if (xx >= oneday) { xx = xx - oneday; }
                        lst_Timearray.Add(xx);
                        temp_StatusData.time = lst_Timearray;
                        lst_StatusData.Add(temp_StatusData);
                        vstage = vsleepstages[m];
                        temp_StatusData = new StatusData1();
                        lst_Timearray = new List<TimeSpan>();
                        temp_StatusData.status = vstage;
                        lst_Timearray.Add(xx);
                        // Reaching the end marker closes the last real period and stops, so no
                        // period is ever opened for 10.
                        if (vstage == 10)
                        {
                            break;
                        }
                        xx += TimeSpan.Parse("00:00:10");
                        if (xx >= oneday) { xx = xx - oneday; }
                    }
                }
                #endregion

                #region 呼吸异常判断修正
                List<Breath_Warns_Index> lst_BWI = new List<Breath_Warns_Index>();
                Breath_Warns_Index temp_BWI = new Breath_Warns_Index();
                List<int> lst_tempindex = new List<int>();
                int l_index = 0;
                int r_index = 0;
                for (i = 0; i < bw_ls.Count; i++)
                {
                    // Warning times become slot indices from starttime0. Example: starttime0
                    // 22:00:00 and a warning from 22:05:03 to 22:06:00 give 30 and 36, widened
                    // below to 27 and 39.
                    l_index = (int)Math.Floor((bw_ls[i].time[0] - starttime0).TotalSeconds / 10);
                    r_index = (int)Math.Floor((bw_ls[i].time[1] - starttime0).TotalSeconds / 10);

                    if (l_index < 3)
                    {
                        l_index = 0;
                    }
                    else
                    {
                        l_index = l_index - 3;//多取前三波，避免呼吸异常边缘错判
                    }
                    // The end is held at the timeline length, and a start beyond it is pulled back
                    // to the end just below, giving an empty range instead of an out-of-range one.
                    if (r_index + 3 > _Bed_Sleep_Stages.Count)
                    {
                        r_index = (int)_Bed_Sleep_Stages.Count;
                    }
                    else
                    {
                        r_index = r_index + 3;//多取后三波，避免呼吸异常边缘错判
                    }
                    if (l_index > r_index)
                    {
                        l_index = r_index;
                    }
                    lst_tempindex = new List<int>();
                    lst_tempindex.Add(l_index);
                    // Stored as a start and a length, the form GetRange takes.
                    lst_tempindex.Add(r_index - l_index);
                    temp_BWI = new Breath_Warns_Index();
                    temp_BWI._index = lst_tempindex;
                    lst_BWI.Add(temp_BWI);

                }
                for (i = 0; i < lst_BWI.Count; i++)
                {
                    // A warning whose widened range has more than one slot of stage 2, 4, 5 or
                    // unknown is dropped; it is checked against the unsmoothed staging in
                    // _Bed_Sleep_Stages.
                    if (_Bed_Sleep_Stages.GetRange(lst_BWI[i]._index[0], lst_BWI[i]._index[1]).Count(x => x != 0 && x != 1 && x != 3) > 1)
                    {
                        // Entries are nulled instead of removed so the indices of lst_BWI and
                        // bw_ls stay paired until the loop ends.
                        bw_ls[i] = null;
                    }
                }
                bw_ls.RemoveAll(x => x == null);

                #endregion
                #region 咳嗽、翻身、体动边缘异常临近时间剔除
                bool is_remove = false;
                for (i = 0; i < bw_ls.Count; i++)
                {
                    is_remove = false;
                    for (j = 0; j < _lst_Bed_Coughs_ALL.Count; j++)
                    {
                        // A warning is dropped when a cough starts or ends strictly inside its
                        // span widened by one minute each side. Example: a warning from 01:00:00
                        // to 01:00:30 has the window 00:59:00 to 01:01:30, so a cough ending at
                        // 00:59:20 removes it.
                        if ((_lst_Bed_Coughs_ALL[j].Cough_Time_Start > bw_ls[i].time[0] - addten && _lst_Bed_Coughs_ALL[j].Cough_Time_Start < bw_ls[i].time[1] + addten)
                        || (_lst_Bed_Coughs_ALL[j].Cough_Time_End > bw_ls[i].time[0] - addten && _lst_Bed_Coughs_ALL[j].Cough_Time_End < bw_ls[i].time[1] + addten))
                        {
                            bw_ls[i] = null;
                            is_remove = true;
                            break;
                        }
                    }
                    // is_remove skips the turn-over and movement checks once a warning is gone,
                    // since bw_ls[i] is then null.
                    if (!is_remove)
                    {
                        for (j = 0; j < _lst_Bed_Turn_Over_ALL.Count; j++)
                        {
                            // A single turn-over or body movement inside the widened span is
                            // enough to drop the warning.
                            if (_lst_Bed_Turn_Over_ALL[j].Turn_Over_Time > bw_ls[i].time[0] - addten && _lst_Bed_Turn_Over_ALL[j].Turn_Over_Time < bw_ls[i].time[1] + addten)
                            {
                                bw_ls[i] = null;
                                is_remove = true;
                                break;
                            }
                        }
                    }
                    if (!is_remove)
                    {

                        for (j = 0; j < _lst_Bed_Body_Movement_ALL.Count; j++)
                        {
                            if (_lst_Bed_Body_Movement_ALL[j].Body_Movement_Time > bw_ls[i].time[0] - addten && _lst_Bed_Body_Movement_ALL[j].Body_Movement_Time < bw_ls[i].time[1] + addten)
                            {
                                bw_ls[i] = null;
                                is_remove = true;
                                break;
                            }
                        }

                    }
                }
                bw_ls.RemoveAll(x => x == null);
                for (i = 0; i < bw_ls.Count; i++)
                {
                    // With the comparisons done, shifted times are folded back to time of day for
                    // output.
                    bw_ls[i].time[0] = bw_ls[i].time[0] >= oneday ? bw_ls[i].time[0] - oneday : bw_ls[i].time[0];
                    bw_ls[i].time[1] = bw_ls[i].time[1] >= oneday ? bw_ls[i].time[1] - oneday : bw_ls[i].time[1];
                }


                #endregion

                #region 心率异常判断修正
                // Heart warnings get the same one-minute event test as breath warnings, but no
                // sleep-stage test.
                for (i = 0; i < hw_ls.Count; i++)
                {
                    is_remove = false;
                    for (j = 0; j < _lst_Bed_Coughs_ALL.Count; j++)
                    {
                        if ((_lst_Bed_Coughs_ALL[j].Cough_Time_Start > hw_ls[i].time[0] - addten && _lst_Bed_Coughs_ALL[j].Cough_Time_Start < hw_ls[i].time[1] + addten)
                        || (_lst_Bed_Coughs_ALL[j].Cough_Time_End > hw_ls[i].time[0] - addten && _lst_Bed_Coughs_ALL[j].Cough_Time_End < hw_ls[i].time[1] + addten))
                        {
                            hw_ls[i] = null;
                            is_remove = true;
                            break;
                        }
                    }
                    if (!is_remove)
                    {
                        for (j = 0; j < _lst_Bed_Turn_Over_ALL.Count; j++)
                        {
                            if (_lst_Bed_Turn_Over_ALL[j].Turn_Over_Time > hw_ls[i].time[0] - addten && _lst_Bed_Turn_Over_ALL[j].Turn_Over_Time < hw_ls[i].time[1] + addten)
                            {
                                hw_ls[i] = null;
                                is_remove = true;
                                break;
                            }
                        }
                    }
                    if (!is_remove)
                    {

                        for (j = 0; j < _lst_Bed_Body_Movement_ALL.Count; j++)
                        {
                            if (_lst_Bed_Body_Movement_ALL[j].Body_Movement_Time > hw_ls[i].time[0] - addten && _lst_Bed_Body_Movement_ALL[j].Body_Movement_Time < hw_ls[i].time[1] + addten)
                            {
                                hw_ls[i] = null;
                                is_remove = true;
                                break;
                            }
                        }
                    }
                }
                // Nulls left by the checks are removed only after the loop so that the index i
                // stays valid throughout.
                hw_ls.RemoveAll(x => x == null);
                #endregion

                for (i = 0; i < hw_ls.Count; i++)
                {
                    // Folded back to time of day, as for breath warnings.
                    hw_ls[i].time[0] = hw_ls[i].time[0] >= oneday ? hw_ls[i].time[0] - oneday : hw_ls[i].time[0];
                    hw_ls[i].time[1] = hw_ls[i].time[1] >= oneday ? hw_ls[i].time[1] - oneday : hw_ls[i].time[1];
                }


                #region 点串赋值
                // Timestamps and values are appended together per slot, so each pair loses its
                // trailing comma under one length check.
                if (heartStr.Length > 0)
                {
                    heartStr = heartStr.Substring(0, heartStr.Length - 1);
                    heartPoint = heartPoint.Substring(0, heartPoint.Length - 1);
                }
                if (breathStr.Length > 0)
                {
                    breathStr = breathStr.Substring(0, breathStr.Length - 1);
                    breathPoint = breathPoint.Substring(0, breathPoint.Length - 1);
                }
                #endregion

                #region 重绘数据，修改MattressReport，便于HealthList页面查询展示
                Repaint_MattressReportBase.start_time = vMattressReportBase.start_time;
                Repaint_MattressReportBase.end_time = vMattressReportBase.end_time;
                // Only periods, warnings and point strings are regenerated; start and end times
                // and the cough, turn-over and movement JSON are passed through unchanged.
                Repaint_MattressReportBase.period_json = JsonConvert.SerializeObject(lst_StatusData);
                Repaint_MattressReportBase.cough_json = vMattressReportBase.cough_json;
                Repaint_MattressReportBase.position_json = vMattressReportBase.position_json;
                Repaint_MattressReportBase.move_points = vMattressReportBase.move_points;
                Repaint_MattressReportBase.breath_warn = JsonConvert.SerializeObject(bw_ls);
                Repaint_MattressReportBase.heart_warn = JsonConvert.SerializeObject(hw_ls);
                // The new point strings put the slot timestamps before ';' and the values after
                // it, so the values sit in the second part, where this method also reads them
                // from.
                Repaint_MattressReportBase.heart_points = heartStr + ";" + heartPoint;
                Repaint_MattressReportBase.breath_points = breathStr + ";" + breathPoint;
                #endregion
            }
            catch (Exception ex)
            {

            }
        }
    }

}
