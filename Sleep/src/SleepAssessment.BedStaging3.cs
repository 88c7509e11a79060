using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using MathNet.Numerics.Statistics;
using MathNet.Numerics.IntegralTransforms;
using System.Numerics;
using ESleep.DAL;

namespace Sleep
{
    /// <summary>
    /// 睡眠评估
    /// </summary>
    public partial class SleepAssessment : SleepParameter
    {
        /// <summary>
        /// Consumes exactly the first 50 entries of each of the four temp lists, so all four must
        /// hold at least 50 samples when it is called; otherwise GetRange throws and the catch
        /// below records the error instead. It must be called once per chunk in stream order,
        /// because every counter, buffer and flag it touches carries over between calls.
        /// </summary>
        private void Bed_Real_CalculationData3()
        {
            // An exception stops processing where it occurs; changes already made to lists,
            // counters and flags in this call stay in place, and _Model_Time is not advanced for
            // that chunk.
            try
            {
                // Counts -1 and 0 markers in the next chunk. With 50 samples, at most one of the
                // two counts can reach 40, since 40 + 40 exceeds 50, so at most one of the two
                // inner branches below fires.
                int joinnum = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == -1);
                int outnum = _Bed_lst_hr_temp.GetRange(0, 50).Count(s => s == 0);
                var changedatalist = _Bed_lst_hr_temp.GetRange(0, 50).Distinct().ToList();
                // A chunk is treated as a gap when at least 40 of its 50 heart-rate samples are
                // the same marker; for example, 42 values of -1 and 8 real readings still count as
                // offline, while 39 zeros and 11 readings are analysed normally.
                if (joinnum >= 40 || outnum >= 40)
                {

                    if (joinnum >= 40) //关-凌晨到早晨
                    {
                        // Saves the stage in force before going offline, but only on the first
                        // offline chunk, so a run of offline chunks does not overwrite the saved
                        // stage with -1; the else branch restores it when real data returns.
                        if (_Now_Sleep_Bed_Stages != -1) _Now_Sleep_Bed_Stages_Interrupt = _Now_Sleep_Bed_Stages;
                        _Now_Sleep_Bed_Stages = -1;
                    }
                    if (outnum >= 40)//床上无人-晚上到凌晨
                    {
                        // Stage 5 is written without being saved, so when data resumes the else
                        // branch turns it into 4 (awake) rather than restoring an earlier stage.
                        _Now_Sleep_Bed_Stages = 5;
                    }
                    // The gap stage is appended once per chunk, so the history keeps one entry per
                    // 10 seconds even while no analysis runs.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);



                    // Gap samples still enter the whole-night lists, so those lists reach 1500
                    // entries after 30 chunks whether or not any were gaps; this decides when the
                    // baseline averages further down are taken.
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));

                    // Each event counter is moved past the skipped chunk, so event times computed
                    // later still match the sample's position in the stream.
                    lngAllNum_Bs += 50;
                    lngAllNum_Bm += 50;
                    lngAllNum_Cough += 50;
                    // Detector buffers and their open-segment flags are dropped, so an event that
                    // spans a gap is discarded rather than joined across it.
                    _Bed_Turn_Overs.Clear();
                    _Bed_Body_Movement.Clear();
                    _Bed_Cough.Clear();
                    _Bed_lst_Turn_Over_Bs.Clear();
                    _Bed_lst_Body_Movement_Bm.Clear();
                    _Bed_lst_Cough_Bs.Clear();
                    is_Start_Turn_Over = false;
                    is_Start_Cough = false;
                    // _return receives the now-empty lists, so a gap chunk reports no turn-overs,
                    // movements or coughs.
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;
                    _return.Bed_Body_Movement = _Bed_Body_Movement;
                    _return.Bed_Cough = _Bed_Cough;

                    // Heart-rate run counters advance by the same 50 samples, and any open
                    // tachycardia or bradycardia run is abandoned.
                    lngAllNum_Sinus_Tachycardia += 50;
                    lngAllNum_Sinus_Bradycardia += 50;
                    _Bed_Sinus_Tachycardia.Clear();
                    _Bed_Sinus_Bradycardia.Clear();
                    _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    is_Sinus_Tachycardia = false;
                    is_Sinus_Bradycardia = false;
                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;

                    // The chunk is removed only after it has been copied everywhere it is needed;
                    // removing it earlier would make the GetRange calls above read the following
                    // chunk.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);

                    // Reports the gap stage that was just appended.
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];

                    // Clearing the analysis window restarts staging from empty, so 30 further
                    // normal chunks are needed before the next staging pass.
                    _Bed_lst_hr.Clear();
                    _Bed_lst_br.Clear();
                    _Bed_lst_bm.Clear();
                    _Bed_lst_bs.Clear();
                }
                else
                {
                    // Coming back from an empty bed maps to awake (4); coming back from offline
                    // restores the stage saved when the gap began.
                    if (_Now_Sleep_Bed_Stages == 5) _Now_Sleep_Bed_Stages = 4;
                    if (_Now_Sleep_Bed_Stages == -1) _Now_Sleep_Bed_Stages = _Now_Sleep_Bed_Stages_Interrupt;


                    // The same 50 samples fan out to the whole-night lists, the 1500-sample
                    // staging window and five detector buffers. The turn-over and cough buffers
                    // both take bs, but each is consumed independently.
                    _Bed_lst_hr_all.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br_all.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm_all.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs_all.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));

                    _Bed_lst_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_br.AddRange(_Bed_lst_br_temp.GetRange(0, 50));
                    _Bed_lst_bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    _Bed_lst_Turn_Over_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    _Bed_lst_Body_Movement_Bm.AddRange(_Bed_lst_bm_temp.GetRange(0, 50));
                    _Bed_lst_Cough_Bs.AddRange(_Bed_lst_bs_temp.GetRange(0, 50));
                    _Bed_lst_Sinus_Tachycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    _Bed_lst_Sinus_Bradycardia_hr.AddRange(_Bed_lst_hr_temp.GetRange(0, 50));
                    // As in the gap branch, the chunk is removed only after every copy above has
                    // been taken.
                    _Bed_lst_hr_temp.RemoveRange(0, 50);
                    _Bed_lst_br_temp.RemoveRange(0, 50);
                    _Bed_lst_bm_temp.RemoveRange(0, 50);
                    _Bed_lst_bs_temp.RemoveRange(0, 50);

                    // Turn-over detection splits the bs stream into segments. A segment starts at
                    // the first positive sample and ends just before the next zero, and it is
                    // graded by its peak. i is shared scratch for the later loops.
                    int i = 0; //翻身
                    int j = 0;
                    int k = 0;
                    double dou = 0;
                    bool isFilter = false;
                    // Holds only the events found in this call; the whole-night list is appended
                    // further down.
                    _Bed_Turn_Overs.Clear();
                    do
                    {
                        // The body runs only on a buffer of at least 50 samples; a shorter
                        // remainder waits for the next call's chunk.
                        if (_Bed_lst_Turn_Over_Bs.Count >= 50)
                        {
                            // j is the offset of the first positive sample; everything before it
                            // is quiet and is skipped.
                            j = _Bed_lst_Turn_Over_Bs.FindIndex(t => t > 0);
                            if (j != -1)
                            {
                                // is_Start_Turn_Over persists between calls. True means the buffer
                                // front is already the start of a segment left open by an earlier
                                // pass.
                                if (is_Start_Turn_Over == false)
                                {
                                    is_Start_Turn_Over = true;
                                    // The counter always equals the stream index of the buffer's
                                    // first sample, so it is advanced by exactly the number of
                                    // samples removed.
                                    lngAllNum_Bs = lngAllNum_Bs + j;
                                    _Bed_lst_Turn_Over_Bs.RemoveRange(0, j);
                                    // k is the segment length, since the first zero after the
                                    // segment start ends it. Example: after trimming, [1600, 2500,
                                    // 1800, 0, ...] gives k = 3 and a peak of 2500.
                                    k = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (k != -1)
                                    {
                                        is_Start_Turn_Over = false;
                                        // Peak of the segment; k is at least 1 here because the
                                        // front sample is positive.
                                        dou = _Bed_lst_Turn_Over_Bs.GetRange(0, k).Max();
                                        // Segments peaking under 1500 are consumed but not
                                        // reported.
                                        if (dou >= 1500)
                                        {
                                            // The event time is the segment start: the counter
                                            // divided by 5 (five samples per second) plus
                                            // _RestartTimeSpan_Correct.
                                            Bed_Turn_Over bedTurnOver = new Bed_Turn_Over
                                            {
                                                Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct)
                                            };
                                            // Levels are 1 for a peak from 1500 up to 2200, 2 from
                                            // 2200 up to 3000, and 3 from 3000; the peak of 2500
                                            // in the example gives level 2.
                                            if (dou >= 1500 && dou < 2200)
                                            {
                                                bedTurnOver.Turn_Over_Level = 1;
                                            }
                                            else if (dou >= 2200 && dou < 3000)
                                            {
                                                bedTurnOver.Turn_Over_Level = 2;
                                            }
                                            else if (dou >= 3000)
                                            {
                                                bedTurnOver.Turn_Over_Level = 3;
                                            }
                                            _Bed_Turn_Overs.Add(bedTurnOver);
                                        }

                                        // Drops the segment and leaves the terminating zero at the
                                        // front, where the next iteration's search skips it.
                                        lngAllNum_Bs = lngAllNum_Bs + k;
                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        // No zero yet, so the segment is still open. The loop
                                        // stops with the segment kept at the buffer front and
                                        // is_Start_Turn_Over left true for the next call.
                                        isFilter = true;
                                    }
                                }
                                else
                                {
                                    // Continues an open segment. j is ignored because the front is
                                    // already the segment start, and the search for the
                                    // terminating zero now also covers the newly appended samples.
                                    k = _Bed_lst_Turn_Over_Bs.FindIndex(t => t == 0);
                                    if (k != -1)
                                    {
                                        is_Start_Turn_Over = false;
                                        dou = _Bed_lst_Turn_Over_Bs.GetRange(0, k).Max();

                                        if (dou >= 1500)
                                        {
                                            Bed_Turn_Over bedTurnOver = new Bed_Turn_Over
                                            {
                                                Turn_Over_Time = TimeSpan.FromSeconds(lngAllNum_Bs / 5 + _RestartTimeSpan_Correct)
                                            };
                                            if (dou >= 1500 && dou < 2200)
                                            {
                                                bedTurnOver.Turn_Over_Level = 1;
                                            }
                                            else if (dou >= 2200 && dou < 3000)
                                            {
                                                bedTurnOver.Turn_Over_Level = 2;
                                            }
                                            else if (dou >= 3000)
                                            {
                                                bedTurnOver.Turn_Over_Level = 3;
                                            }
                                            _Bed_Turn_Overs.Add(bedTurnOver);
                                        }

                                        lngAllNum_Bs = lngAllNum_Bs + k;
                                        _Bed_lst_Turn_Over_Bs.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                            }
                            else
                            {
                                // No positive sample at all, so the whole buffer is quiet; it is
                                // discarded and the counter moved past it.
                                lngAllNum_Bs = lngAllNum_Bs + _Bed_lst_Turn_Over_Bs.Count;
                                _Bed_lst_Turn_Over_Bs.Clear();
                            }
                        }
                    } while (_Bed_lst_Turn_Over_Bs.Count >= 50 && isFilter == false);
                    // Reports this call's turn-overs; the list may still be emptied below if
                    // coughs are found.
                    _return.Bed_Turn_Over = _Bed_Turn_Overs;

                    // Body movement is a state machine over bm that alternately looks for a rise
                    // (marking a trough) and a fall (marking a peak). Each rise is measured from
                    // the trough before it up to its peak, and the event is emitted only when the
                    // next trough is found.
                    double value = 0; //体动
                    j = 0;
                    k = 0;
                    isFilter = false;
                    _Bed_Body_Movement.Clear();
                    do
                    {
                        if (_Bed_lst_Body_Movement_Bm.Count >= 50)
                        {
                            // False means the scan is looking for the next trough, true means it
                            // is climbing towards a peak. This flag and the stored trough and top
                            // values persist across calls.
                            if (is_Start_Body_Movement == false)
                            {
                                // The first i where the next sample is higher marks a trough at i.
                                // Equal neighbours are neither a rise nor a fall, so flat
                                // stretches are passed over.
                                for (i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] < _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = true;
                                        j = i + 1;
                                        // is_Body_Movement_Second is true once a peak has been
                                        // recorded after an earlier trough, so a complete rise is
                                        // ready to be measured.
                                        if (is_Body_Movement_Second == true)
                                        {
                                            dou_Body_Movement_Bottom_2 = _Bed_lst_Body_Movement_Bm[i];
                                            // The amplitude is the peak minus the trough before
                                            // it, not minus this new trough. Example: bm [100,
                                            // 400, 900, 700, 200, 250] gives trough 100, then peak
                                            // 900, then trough 200, so value = 800 and level 2.
                                            value = dou_Body_Movement_Top - dou_Body_Movement_Bottom_1;
                                            if (value >= 300)
                                            {
                                                // The time is taken before the removal below, so it
                                                // is the stream index of the sample just after the
                                                // peak, divided by 5.
                                                Bed_Body_Movement bedBodyMove = new Bed_Body_Movement
                                                {
                                                    Body_Movement_Time = TimeSpan.FromSeconds(lngAllNum_Bm / 5 + _RestartTimeSpan_Correct)
                                                };
                                                // Levels are 1 for a rise from 300 up to 800, 2 from
                                                // 800 up to 1200, and 3 from 1200; smaller rises are
                                                // measured but not reported.
                                                if (value >= 300 && value < 800)
                                                {
                                                    bedBodyMove.Body_Movement_Level = 1;
                                                }
                                                else if (value >= 800 && value < 1200)
                                                {
                                                    bedBodyMove.Body_Movement_Level = 2;
                                                }
                                                else if (value >= 1200)
                                                {
                                                    bedBodyMove.Body_Movement_Level = 3;
                                                }
                                                _Bed_Body_Movement.Add(bedBodyMove);
                                            }

                                            // The new trough becomes the base for measuring the
                                            // next rise.
                                            dou_Body_Movement_Bottom_1 = dou_Body_Movement_Bottom_2;
                                            is_Body_Movement_Second = false;
                                            lngAllNum_Bm = lngAllNum_Bm + j;
                                            // Removes samples up to and including the trough, so
                                            // the next pass starts at the rising sample and
                                            // searches for the peak.
                                            _Bed_lst_Body_Movement_Bm.RemoveRange(0, j);
                                            break;
                                        }
                                        else
                                        {
                                            // First trough with no peak recorded yet, so it is
                                            // only stored as the base.
                                            dou_Body_Movement_Bottom_1 = _Bed_lst_Body_Movement_Bm[i];
                                        }
                                        lngAllNum_Bm = lngAllNum_Bm + j;
                                        _Bed_lst_Body_Movement_Bm.RemoveRange(0, j);
                                        break;
                                    }
                                }
                                // No rise anywhere in the buffer, so the loop stops and the buffer
                                // waits unchanged for more samples.
                                if (is_Start_Body_Movement == false)
                                {
                                    isFilter = true;
                                }
                            }
                            else
                            {
                                // Searches for the first fall; the sample just before it is the
                                // peak.
                                for (i = 0; i < _Bed_lst_Body_Movement_Bm.Count - 1; i++)
                                {
                                    if (_Bed_lst_Body_Movement_Bm[i] > _Bed_lst_Body_Movement_Bm[i + 1])
                                    {
                                        is_Start_Body_Movement = false;
                                        k = i + 1;
                                        is_Body_Movement_Second = true;
                                        // The peak value is kept in a field, so the rise can still
                                        // be measured if the next trough arrives in a later call.
                                        dou_Body_Movement_Top = _Bed_lst_Body_Movement_Bm[i];
                                        lngAllNum_Bm = lngAllNum_Bm + k;
                                        _Bed_lst_Body_Movement_Bm.RemoveRange(0, k);
                                        break;
                                    }
                                }
                                // Still climbing at the end of the buffer, so the loop waits for
                                // more data.
                                if (is_Start_Body_Movement == true)
                                {
                                    isFilter = true;
                                }
                            }
                        }
                    } while (_Bed_lst_Body_Movement_Bm.Count >= 50 && isFilter == false);
                    _return.Bed_Body_Movement = _Bed_Body_Movement;

                    // Cough detection segments bs exactly like the turn-over scan, with its own
                    // buffer, flag and counter, but it grades a segment by how many flat plateaus
                    // it contains.
                    j = 0; //咳嗽
                    k = 0;
                    isFilter = false;
                    int joinNumber = 0;
                    int jointNumber = 0;
                    // A plateau is a run of consecutive samples that all lie within [1000, 3500],
                    // with each pair of neighbours differing by at most 50 (nice).
                    int fistThreshold = 1000;
                    int lastThreshold = 3500;
                    int nice = 50;
                    bool isRealCough = false;
                    _Bed_Cough.Clear();
                    do
                    {
                        if (_Bed_lst_Cough_Bs.Count >= 50)
                        {
                            j = _Bed_lst_Cough_Bs.FindIndex(t => t > 0);
                            if (j != -1)
                            {
                                if (is_Start_Cough == false)
                                {
                                    is_Start_Cough = true;
                                    lngAllNum_Cough = lngAllNum_Cough + j;
                                    _Bed_lst_Cough_Bs.RemoveRange(0, j);
                                    k = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (k != -1)
                                    {
                                        is_Start_Cough = false;
                                        dou = _Bed_lst_Cough_Bs.GetRange(0, k).Max();

                                        if (dou >= 1500)
                                        {
                                            jointNumber = 0;
                                            // Walks adjacent pairs inside the segment. joinNumber
                                            // counts consecutive matching pairs, and when a run of
                                            // at least 2 pairs (3 samples) breaks, one plateau is
                                            // added to jointNumber.
                                            for (i = 0; i < k - 1; i++)
                                            {
                                                if (fistThreshold <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= lastThreshold && fistThreshold <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= lastThreshold)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= nice)
                                                    {
                                                        joinNumber = joinNumber + 1;
                                                    }
                                                    else
                                                    {
                                                        if (joinNumber >= 2)
                                                        {
                                                            jointNumber = jointNumber + 1;
                                                        }
                                                        joinNumber = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (joinNumber >= 2)
                                                    {
                                                        jointNumber = jointNumber + 1;
                                                    }
                                                    joinNumber = 0;
                                                }
                                            }
                                            // Closes a run that reaches the end of the segment.
                                            // Example: [1200, 1210, 1220, 1230, 3000, 1100, 1120,
                                            // 1130] holds runs of 3 and 2 pairs, so jointNumber =
                                            // 2.
                                            if (joinNumber >= 2)
                                            {
                                                jointNumber = jointNumber + 1;
                                            }
                                            joinNumber = 0;

                                            // Two plateaus give level 1, three give level 2, and
                                            // four or more give level 3. Only level 3 is stored,
                                            // so the example above is dropped.
                                            if (jointNumber >= 2)
                                            {
                                                // The start is the segment's first sample and the
                                                // end is k samples later, both divided by 5.
                                                Bed_Cough bedCough = new Bed_Cough
                                                {
                                                    Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct),
                                                    Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + k) / 5 + _RestartTimeSpan_Correct)
                                                };
                                                if (jointNumber == 2)
                                                    bedCough.Cough_Level = 1;
                                                else if (jointNumber == 3)
                                                    bedCough.Cough_Level = 2;
                                                else
                                                    bedCough.Cough_Level = 3;
                                                if (bedCough.Cough_Level == 3) _Bed_Cough.Add(bedCough);
                                            }
                                        }

                                        // Same counter bookkeeping as the turn-over scan, so the
                                        // counter keeps pointing at the buffer's first sample.
                                        lngAllNum_Cough = lngAllNum_Cough + k;
                                        _Bed_lst_Cough_Bs.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                                else
                                {
                                    // Continues an open cough segment, as in the turn-over scan.
                                    k = _Bed_lst_Cough_Bs.FindIndex(t => t == 0);
                                    if (k != -1)
                                    {
                                        is_Start_Cough = false;
                                        dou = _Bed_lst_Cough_Bs.GetRange(0, k).Max();
                                        if (dou >= 1500)
                                        {
                                            jointNumber = 0;
                                            for (i = 0; i < k - 1; i++)
                                            {
                                                if (fistThreshold <= _Bed_lst_Cough_Bs[i] && _Bed_lst_Cough_Bs[i] <= lastThreshold && fistThreshold <= _Bed_lst_Cough_Bs[i + 1] && _Bed_lst_Cough_Bs[i + 1] <= lastThreshold)
                                                {
                                                    if (Math.Abs(_Bed_lst_Cough_Bs[i] - _Bed_lst_Cough_Bs[i + 1]) <= nice)
                                                    {
                                                        joinNumber = joinNumber + 1;
                                                    }
                                                    else
                                                    {
                                                        if (joinNumber >= 2)
                                                        {
                                                            jointNumber = jointNumber + 1;
                                                        }
                                                        joinNumber = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    if (joinNumber >= 2)
                                                    {
                                                        jointNumber = jointNumber + 1;
                                                    }
                                                    joinNumber = 0;
                                                }
                                            }
                                            if (joinNumber >= 2)
                                            {
                                                jointNumber = jointNumber + 1;
                                            }
                                            joinNumber = 0;

                                            if (jointNumber >= 2)
                                            {
                                                Bed_Cough bedCough = new Bed_Cough
                                                {
                                                    Cough_Time_Start = TimeSpan.FromSeconds(lngAllNum_Cough / 5 + _RestartTimeSpan_Correct),
                                                    Cough_Time_End = TimeSpan.FromSeconds((lngAllNum_Cough + k) / 5 + _RestartTimeSpan_Correct)
                                                };
                                                if (jointNumber == 2)
                                                    bedCough.Cough_Level = 1;
                                                else if (jointNumber == 3)
                                                    bedCough.Cough_Level = 2;
                                                else
                                                    bedCough.Cough_Level = 3;
                                                if (bedCough.Cough_Level == 3) _Bed_Cough.Add(bedCough);
                                            }
                                        }

                                        lngAllNum_Cough = lngAllNum_Cough + k;
                                        _Bed_lst_Cough_Bs.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                            }
                            else
                            {
                                // A buffer with no positive sample is discarded whole.
                                lngAllNum_Cough = lngAllNum_Cough + _Bed_lst_Cough_Bs.Count;
                                _Bed_lst_Cough_Bs.Clear();
                            }
                        }
                    } while (_Bed_lst_Cough_Bs.Count >= 50 && isFilter == false);
                    _return.Bed_Cough = _Bed_Cough;
                    // When any cough is found in this chunk, this chunk's turn-overs are cleared
                    // before the whole-night append, so only the coughs reach the whole-night
                    // lists from these samples.
                    if (_Bed_Cough.Count > 0)
                    {
                        _Bed_Turn_Overs.Clear();
                        _lst_Bed_Coughs_ALL.AddRange(_Bed_Cough);
                    }
                    // Only non-empty per-call lists are added to the whole-night lists.
                    if (_Bed_Body_Movement.Count > 0)
                    {
                        _lst_Bed_Body_Movement_ALL.AddRange(_Bed_Body_Movement);
                    }
                    if (_Bed_Turn_Overs.Count > 0)
                    {
                        _lst_Bed_Turn_Over_ALL.AddRange(_Bed_Turn_Overs);
                    }

                    // Every 300 samples in the staging window (60 seconds), the average of the
                    // latest 300 breathing samples is reported. This runs before the window is
                    // trimmed, so it also fires when the window holds 1500.
                    if (_Bed_lst_br.Count >= 300 && _Bed_lst_br.Count % 300 == 0)
                    {
                        _return.Bed_Br_Ave = Math.Round(_Bed_lst_br.GetRange(_Bed_lst_br.Count - 300, 300).Average(), 2);
                    }

                    // Counts peaks above 1000 in the latest 50 bm samples. Once a peak is counted,
                    // no further count happens until a sample above 500 is followed by one at
                    // least as high.
                    j = 0; //真成分(身体大动作+身体中动作)
                    isFilter = false;
                    // With the window changes made in this method, the count stays a multiple of
                    // 50, so this runs on each normal chunk once the window is non-empty.
                    if (_Bed_lst_bm.Count >= 50 && _Bed_lst_bm.Count % 50 == 0)
                    {
                        List<double> listRealComponents = new List<double>();
                        listRealComponents = _Bed_lst_bm.GetRange(_Bed_lst_bm.Count - 50, 50);
                        // Example: [600, 1200, 1100, 900, 1300, 1250] counts at 1200 and at 1300,
                        // giving 2. The fall from 1100 to 900 is not counted because the flag is
                        // still set, and the rise from 900 to 1300 clears it.
                        for (i = 0; i < listRealComponents.Count - 1; i++)
                        {
                            if (listRealComponents[i] > 500)
                            {
                                if (listRealComponents[i] > listRealComponents[i + 1])
                                {
                                    if (isFilter == false && listRealComponents[i] > 1000)
                                    {
                                        isFilter = true;
                                        j++;
                                    }
                                }
                                else
                                {
                                    isFilter = false;
                                }
                            }
                        }
                        // The count is reported only when the check above passes; otherwise the
                        // previous value in _return stays.
                        _return.Bed_Bm_Num = j;
                    }

                    // Applies the same peak count to the latest 50 bs samples.
                    j = 0; //呼吸补偿
                    isFilter = false;
                    if (_Bed_lst_bs.Count >= 50 && _Bed_lst_bs.Count % 50 == 0)
                    {
                        List<double> listRealComponents = new List<double>();
                        listRealComponents = _Bed_lst_bs.GetRange(_Bed_lst_bs.Count - 50, 50);
                        for (i = 0; i < listRealComponents.Count - 1; i++)
                        {
                            if (listRealComponents[i] > 500)
                            {
                                if (listRealComponents[i] > listRealComponents[i + 1])
                                {
                                    if (isFilter == false && listRealComponents[i] > 1000)
                                    {
                                        isFilter = true;
                                        j++;
                                    }
                                }
                                else
                                {
                                    isFilter = false;
                                }
                            }
                        }
                        _return.Bed_Shake_Num = j;
                    }

                    // Tachycardia detection looks for runs of heart rate above 90, each ending at
                    // the first value of 90 or less. It scans only while the previous stage is 0
                    // to 4.
                    double joint = 0;   //心动过速
                    j = 0;
                    k = 0;
                    isFilter = false;
                    double dou_Tachycardia_Threshold = 90;
                    _Bed_Sinus_Tachycardia.Clear();
                    // The last history entry is still the previous chunk's stage, because this
                    // chunk's stage is appended only at the end of the branch.
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 2 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 3 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 4)
                    {
                        // Unlike the movement scans, this loop runs while any sample remains, so
                        // the buffer is fully consumed unless a run is still open at its end.
                        do
                        {
                            // j is the first sample above the threshold. Opening and continuing
                            // runs follow the segment-scan pattern, driven by
                            // is_Sinus_Tachycardia.
                            j = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t > dou_Tachycardia_Threshold);
                            if (j != -1)
                            {
                                if (is_Sinus_Tachycardia == false)
                                {
                                    is_Sinus_Tachycardia = true;
                                    lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + j;
                                    _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, j);
                                    k = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= dou_Tachycardia_Threshold);
                                    if (k != -1)
                                    {
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia bedSinusTachycardia = new Bed_Sinus_Tachycardia
                                        {
                                            Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct),
                                            Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + k) / 5 + _RestartTimeSpan_Correct)
                                        };
                                        // Estimated beat count is the run length in seconds (k /
                                        // 5) divided by the seconds per beat (60 / mean rate).
                                        // Example: k = 25 at a mean of 120 gives 5 s / 0.5 s = 10
                                        // beats. Values under 1 are raised to 1, and
                                        // Convert.ToInt32 rounds to the nearest integer.
                                        joint = k / 5.0 / (60 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Average());
                                        joint = joint < 1 ? 1 : joint;
                                        bedSinusTachycardia.Sinus_Tachycardia_Num = Convert.ToInt32(joint);
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Average();
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Max();
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Min();
                                        _Bed_Sinus_Tachycardia.Add(bedSinusTachycardia);

                                        // The counter, the abnormal-rate list and the run total
                                        // are updated before the run is removed, because the list
                                        // copy reads the run from the buffer front.
                                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + k;
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k));
                                        _Bed_Sinus_Tachycardia_Num = _Bed_Sinus_Tachycardia_Num + 1;
                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        // An open run stays at the buffer front with the flag set,
                                        // and is completed in a later call.
                                        isFilter = true;
                                    }
                                }
                                else
                                {
                                    k = _Bed_lst_Sinus_Tachycardia_hr.FindIndex(t => t <= dou_Tachycardia_Threshold);
                                    if (k != -1)
                                    {
                                        is_Sinus_Tachycardia = false;
                                        Bed_Sinus_Tachycardia bedSinusTachycardia = new Bed_Sinus_Tachycardia
                                        {
                                            Sinus_Tachycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Tachycardia / 5 + _RestartTimeSpan_Correct),
                                            Sinus_Tachycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Tachycardia + k) / 5 + _RestartTimeSpan_Correct)
                                        };
                                        joint = k / 5.0 / (60 / _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Average());
                                        joint = joint < 1 ? 1 : joint;
                                        bedSinusTachycardia.Sinus_Tachycardia_Num = Convert.ToInt32(joint);
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Ave = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Average();
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Max = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Max();
                                        bedSinusTachycardia.Sinus_Tachycardia_Hr_Min = _Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k).Min();
                                        _Bed_Sinus_Tachycardia.Add(bedSinusTachycardia);

                                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + k;
                                        _Bed_lst_Sinus_Tachycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Tachycardia_hr.GetRange(0, k));
                                        _Bed_Sinus_Tachycardia_Num = _Bed_Sinus_Tachycardia_Num + 1;
                                        _Bed_lst_Sinus_Tachycardia_hr.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                            }
                            else
                            {
                                // No sample above the threshold, so the buffer is consumed whole
                                // and the counter moved past it.
                                lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + _Bed_lst_Sinus_Tachycardia_hr.Count;
                                _Bed_lst_Sinus_Tachycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Tachycardia_hr.Count > 0 && isFilter == false);
                    }
                    else
                    {
                        // Outside stages 0 to 4, the buffer is discarded and any open run is
                        // abandoned, with the counter moved past it.
                        is_Sinus_Tachycardia = false;
                        lngAllNum_Sinus_Tachycardia = lngAllNum_Sinus_Tachycardia + _Bed_lst_Sinus_Tachycardia_hr.Count;
                        _Bed_lst_Sinus_Tachycardia_hr.Clear();
                    }
                    _return.Bed_Sinus_Tachycardia = _Bed_Sinus_Tachycardia;

                    // Bradycardia detection is the same scan for runs of heart rate below 46, each
                    // ending at the first value of 46 or more.
                    joint = 0; //心动过缓
                    j = 0;
                    k = 0;
                    isFilter = false;
                    _Bed_Sinus_Bradycardia.Clear();
                    if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 1 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 2 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 3 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 4)
                    {
                        do
                        {
                            // Uses the literal 46 here and in the end search, with no separate
                            // threshold variable.
                            j = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t < 46);
                            if (j != -1)
                            {
                                if (is_Sinus_Bradycardia == false)
                                {
                                    is_Sinus_Bradycardia = true;
                                    lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + j;
                                    _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, j);
                                    k = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (k != -1)
                                    {
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia bedSinusBradycardia = new Bed_Sinus_Bradycardia
                                        {
                                            Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct),
                                            Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + k) / 5 + _RestartTimeSpan_Correct)
                                        };
                                        // Same beat estimate as for tachycardia. Example: k = 50
                                        // at a mean of 40 gives 10 s / 1.5 s ≈ 6.67, which rounds
                                        // to 7.
                                        joint = k / 5.0 / (60 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Average());
                                        joint = joint < 1 ? 1 : joint;
                                        bedSinusBradycardia.Sinus_Bradycardia_Num = Convert.ToInt32(joint);
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Average();
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Max();
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Min();
                                        _Bed_Sinus_Bradycardia.Add(bedSinusBradycardia);

                                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + k;
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k));
                                        _Bed_Sinus_Bradycardia_Num = _Bed_Sinus_Bradycardia_Num + 1;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                                else
                                {
                                    k = _Bed_lst_Sinus_Bradycardia_hr.FindIndex(t => t >= 46);
                                    if (k != -1)
                                    {
                                        is_Sinus_Bradycardia = false;
                                        Bed_Sinus_Bradycardia bedSinusBradycardia = new Bed_Sinus_Bradycardia
                                        {
                                            Sinus_Bradycardia_Time_Start = TimeSpan.FromSeconds(lngAllNum_Sinus_Bradycardia / 5 + _RestartTimeSpan_Correct),
                                            Sinus_Bradycardia_Time_End = TimeSpan.FromSeconds((lngAllNum_Sinus_Bradycardia + k) / 5 + _RestartTimeSpan_Correct)
                                        };
                                        joint = k / 5.0 / (60 / _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Average());
                                        joint = joint < 1 ? 1 : joint;
                                        bedSinusBradycardia.Sinus_Bradycardia_Num = Convert.ToInt32(joint);
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Ave = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Average();
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Max = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Max();
                                        bedSinusBradycardia.Sinus_Bradycardia_Hr_Min = _Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k).Min();
                                        _Bed_Sinus_Bradycardia.Add(bedSinusBradycardia);

                                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + k;
                                        _Bed_lst_Sinus_Bradycardia_Abnormal_Hr.AddRange(_Bed_lst_Sinus_Bradycardia_hr.GetRange(0, k));
                                        _Bed_Sinus_Bradycardia_Num = _Bed_Sinus_Bradycardia_Num + 1;
                                        _Bed_lst_Sinus_Bradycardia_hr.RemoveRange(0, k);
                                    }
                                    else
                                    {
                                        isFilter = true;
                                    }
                                }
                            }
                            else
                            {
                                // No slow sample at all, so the buffer is consumed whole.
                                lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + _Bed_lst_Sinus_Bradycardia_hr.Count;
                                _Bed_lst_Sinus_Bradycardia_hr.Clear();
                            }
                        } while (_Bed_lst_Sinus_Bradycardia_hr.Count > 0 && isFilter == false);
                    }
                    else
                    {
                        is_Sinus_Bradycardia = false;
                        lngAllNum_Sinus_Bradycardia = lngAllNum_Sinus_Bradycardia + _Bed_lst_Sinus_Bradycardia_hr.Count;
                        _Bed_lst_Sinus_Bradycardia_hr.Clear();
                    }
                    // Reports this chunk's bradycardia runs; the whole-night total lives in
                    // _Bed_Sinus_Bradycardia_Num.
                    _return.Bed_Sinus_Bradycardia = _Bed_Sinus_Bradycardia;




                    //分析睡眠分期
                    if (_Bed_lst_hr_all.Count == 1500 && _Bed_lst_br_all.Count == 1500 && _Bed_lst_bm_all.Count == 1500 && _Bed_lst_bs_all.Count == 1500)
                    {
                        // The whole-night averages are taken when each whole-night list holds
                        // exactly 1500 samples, which is after the first 30 chunks with gaps
                        // included.
                        _base_bed_hr = _Bed_lst_hr_all.Average();
                        _base_bed_br = _Bed_lst_br_all.Average();
                        _base_bed_bm = _Bed_lst_bm_all.Average();
                        _base_bed_bs = _Bed_lst_bs_all.Average();
                    }

                    // Staging pass. The window reaches 1500 samples (300 seconds) and is trimmed
                    // by 300 at the end, so after the first pass this runs every sixth chunk over
                    // a window that slides by 60 seconds.
                    if (_Bed_lst_hr.Count >= 1500 && _Bed_lst_br.Count >= 1500 && _Bed_lst_bm.Count >= 1500 && _Bed_lst_bs.Count >= 1500)
                    {
                        // _net_ is the population standard deviation, _stest_ the standard
                        // deviation divided by the mean, _diffone_ the window mean minus the
                        // whole-night mean, and _diffall_ the window mean minus the early base
                        // average.
                        double _hr_all = _Bed_lst_hr_all.Average();
                        double _ave_bed_hr = _Bed_lst_hr.Average();
                        double _max_bed_hr = _Bed_lst_hr.Max();
                        double _min_bed_hr = _Bed_lst_hr.Min();
                        double _sca_bed_hr = _Bed_lst_hr.Max() - _Bed_lst_hr.Min();
                        double _ups_bed_hr = _Bed_lst_hr.Max() - _ave_bed_hr;
                        double _dow_bed_hr = _ave_bed_hr - _Bed_lst_hr.Min();
                        double _sum_bed_hr = _Bed_lst_hr.Sum(d => Math.Pow(d - _ave_bed_hr, 2));
                        double _net_bed_hr = Math.Sqrt(_sum_bed_hr / _Bed_lst_hr.Count());
                        double _stest_bed_hr = _net_bed_hr / _ave_bed_hr;
                        double _diffone_bed_hr = _ave_bed_hr - _hr_all;
                        double _diffall_bed_hr = 0;
                        // If the base average is not positive, the difference is left at 0.
                        if (_base_bed_hr > 0)
                        {
                            _diffall_bed_hr = _ave_bed_hr - _base_bed_hr;
                        }

                        double _br_all = _Bed_lst_br_all.Average();
                        double _ave_bed_br = _Bed_lst_br.Average();
                        double _sca_bed_br = _Bed_lst_br.Max() - _Bed_lst_br.Min();
                        double _ups_bed_br = _Bed_lst_br.Max() - _ave_bed_br;
                        double _dow_bed_br = _ave_bed_br - _Bed_lst_br.Min();
                        double _sum_bed_br = _Bed_lst_br.Sum(d => Math.Pow(d - _ave_bed_br, 2));
                        double _net_bed_br = Math.Sqrt(_sum_bed_br / _Bed_lst_br.Count());
                        double _stest_bed_br = _net_bed_br / _ave_bed_br;
                        double _diffone_bed_br = _ave_bed_br - _br_all;
                        double _diffall_bed_br = 0;
                        if (_base_bed_br > 0)
                        {
                            _diffall_bed_br = _ave_bed_br - _base_bed_br;
                        }

                        double _ave_bed_bm = _Bed_lst_bm.Average();
                        // Number of bm samples at or above 1.2 times the window mean.
                        double _sca_bed_bm = _Bed_lst_bm.Count(s => s >= _ave_bed_bm * (0.7 + 0.5));
                        double _sum_bed_bm = _Bed_lst_bm.Sum(d => Math.Pow(d - _ave_bed_bm, 2));
                        double _net_bed_bm = Math.Sqrt(_sum_bed_bm / _Bed_lst_bm.Count());
                        double _stest_bed_bm;
                        // A mean of 100 or less gives a ratio of 0; this also covers a mean of
                        // zero.
                        if (_ave_bed_bm == 0 || _ave_bed_bm <= 100)
                        {
                            _stest_bed_bm = 0;
                        }
                        else
                        {
                            _stest_bed_bm = _net_bed_bm / _ave_bed_bm;
                        }

                        List<double> bed_hrList = new List<double>();
                        // Reduces the 1500 heart-rate samples to 30 means of 50 samples each, one
                        // per 10 seconds. The window length must be a multiple of 50 for GetRange
                        // to stay in range.
                        for (i = 0; i < _Bed_lst_hr.Count; i = i + 50)
                        {
                            bed_hrList.Add(_Bed_lst_hr.GetRange(i, 50).Average());
                        }
                        Complex[] cpx_bed_hr = bed_hrList.ToArray().Select(hr => new Complex(hr, 0.0)).ToArray();
                        // Fourier.Forward transforms the array in place. The real parts are kept
                        // without the first (zero-frequency) bin, and their max-minus-min spread
                        // is the feature.
                        Fourier.Forward(cpx_bed_hr, FourierOptions.Default);
                        double[] data_bed_hr = cpx_bed_hr.Select(s => s.Real).Skip(1).ToArray();
                        double dismax_bed_hr = Math.Abs(data_bed_hr.Max() - data_bed_hr.Min());

                        List<double> bed_brList = new List<double>();
                        for (i = 0; i < _Bed_lst_br.Count; i = i + 50)
                        {
                            bed_brList.Add(_Bed_lst_br.GetRange(i, 50).Average());
                        }
                        Complex[] cpx_bed_br = bed_brList.ToArray().Select(br => new Complex(br, 0.0)).ToArray();
                        // Breathing gets the same 30-block reduction and spectral spread as heart
                        // rate.
                        Fourier.Forward(cpx_bed_br, FourierOptions.Default);
                        double[] data_bed_br = cpx_bed_br.Select(s => s.Real).Skip(1).ToArray();
                        double dismax_bed_br = Math.Abs(data_bed_br.Max() - data_bed_br.Min());

                        // bm and bs are transformed at full resolution, using all 1500 samples
                        // rather than block means.
                        Complex[] cpx_bed_bm = _Bed_lst_bm.ToArray().Select(bm => new Complex(bm, 0.0)).ToArray();
                        Fourier.Forward(cpx_bed_bm, FourierOptions.Default);
                        double[] data_bed_bm = cpx_bed_bm.Select(s => s.Real).Skip(1).ToArray();
                        double dismax_bed_bm = Math.Abs(data_bed_bm.Max() - data_bed_bm.Min());

                        Complex[] cpx_bed_bs = _Bed_lst_bs.ToArray().Select(bs => new Complex(bs, 0.0)).ToArray();
                        Fourier.Forward(cpx_bed_bs, FourierOptions.Default);
                        double[] data_bed_bs = cpx_bed_bs.Select(s => s.Real).Skip(1).ToArray();
                        double dismax_bed_bs = Math.Abs(data_bed_bs.Max() - data_bed_bs.Min());

                        _return.Bed_Hr_SD = dismax_bed_hr;
                        _return.Bed_Br_SD = dismax_bed_br;
                        // The bm spread is divided by 100 before it is reported and before the
                        // wake rule below uses it; bs is left unscaled.
                        dismax_bed_bm = dismax_bed_bm / 100;
                        _return.Bed_Bm_SD = dismax_bed_bm;

                        // The per-pass complexity value is the sum of the heart-rate and breathing
                        // spreads divided by 3, rounded to 2 places. The baseline list receives it
                        // capped at 55, while _Bed_Temp below receives it uncapped.
                        double num_Temp_bed = Math.Round((dismax_bed_hr + dismax_bed_br) / 3, 2);
                        if (num_Temp_bed > 55)
                            _lst_Bed_Baseline_All.Add(55);
                        else
                            _lst_Bed_Baseline_All.Add(num_Temp_bed);



                        // Calibration runs when the baseline list holds exactly 60 entries (60
                        // passes) and is not yet marked real; once marked, it does not run again.
                        if (_lst_Bed_Baseline_All.Count == 60 && is_Bed_Baseline_Real == false)
                        {
                            // An average above 50 is rejected: the oldest 55 entries are dropped,
                            // leaving 5, so calibration is retried after 55 more passes.
                            if (_lst_Bed_Baseline_All.Average() > 50)
                            {
                                _lst_Bed_Baseline_All.RemoveRange(0, 55);
                            }
                            else
                            {
                                if (is_Bed_Baseline_Real == false)
                                {
                                    is_Bed_Baseline_Real = true;
                                }
                                // Takes the spectral spread of the 60 baseline values, skipping
                                // the zero-frequency bin. A spread under 23 switches the N2 and N3
                                // multipliers to 1.1 and 0.85.
                                Complex[] cpx_bed_bs1 = _lst_Bed_Baseline_All.ToArray().Select(sb => new Complex(sb, 0.0)).ToArray();
                                Fourier.Forward(cpx_bed_bs1, FourierOptions.Default);
                                double[] data_bed_bs1 = cpx_bed_bs1.Select(s => s.Real).Skip(1).ToArray();
                                double dismax_bed_bs1 = Math.Abs(data_bed_bs1.Max() - data_bed_bs1.Min());
                                if (dismax_bed_bs1 < 23)
                                {
                                    _asamples_Proportion_N2 = 1.1;
                                    _asamples_Proportion_N3 = 0.85;
                                }
                            }
                        }

                        // The stage thresholds follow the mean of the whole baseline list.
                        // Example: a mean of 20 with multipliers 1.1 and 0.85 gives N2 = 22 and N3
                        // = 17.
                        _dou_Baseline_N2 = Math.Round(_lst_Bed_Baseline_All.Average() * _asamples_Proportion_N2, 2);
                        _dou_Baseline_N3 = Math.Round(_lst_Bed_Baseline_All.Average() * _asamples_Proportion_N3, 2);
                        intBaseline = Math.Round(_lst_Bed_Baseline_All.Average(), 2);
                        // Replaces the bm spread stored in Bed_Bm_SD a few lines above with the
                        // baseline mean.
                        _return.Bed_Bm_SD = _lst_Bed_Baseline_All.Average();



                        // Smooths the complexity over the last 15 passes by dropping the oldest
                        // entry once there are 16. Convert.ToInt32 rounds the mean to the nearest
                        // integer.
                        _Bed_Temp.Add(num_Temp_bed);
                        if (_Bed_Temp.Count > 15) _Bed_Temp.RemoveRange(0, 1);
                        _return.Bed_Real_Time_Complex = Convert.ToInt32(_Bed_Temp.Average());
                        // The first guess from the thresholds gives only 0, 1 or 3. With N3 = 17
                        // and N2 = 22, a smoothed value of 16 gives 0, 20 gives 1 and 25 gives 3.
                        if (_return.Bed_Real_Time_Complex <= _dou_Baseline_N3)
                        {
                            _Now_Sleep_Bed_Stages = 0;
                        }
                        else if (_dou_Baseline_N3 < _return.Bed_Real_Time_Complex && _return.Bed_Real_Time_Complex <= _dou_Baseline_N2)
                        {
                            _Now_Sleep_Bed_Stages = 1;
                        }
                        else if (_dou_Baseline_N2 < _return.Bed_Real_Time_Complex)
                        {
                            _Now_Sleep_Bed_Stages = 3;
                        }

                        // Keeps every smoothed value for the night.
                        _lst_Bed_Complex_All.Add(Convert.ToInt32(_return.Bed_Real_Time_Complex));

                        // A pending replacement, set by the rules below in an earlier pass,
                        // overrides the threshold guess with int_Replace_Value for int_WakeUp_All
                        // passes. On the pass after that it clears itself without replacing.
                        if (isWakeUp == true)
                        {
                            if (int_WakeUp_Now < int_WakeUp_All)
                            {
                                _Now_Sleep_Bed_Stages = int_Replace_Value;
                                int_WakeUp_Now = int_WakeUp_Now + 1;
                            }
                            else
                            {
                                isWakeUp = false;
                                int_WakeUp_Now = 0;
                            }
                        }


                        double dou_NREM_Pro = 5;
                        double dou_NREM_Pro2 = 6;
                        double dou_NREM_Pro3 = 7;
                        // While _is_N3 is set, these three values are each raised by 0.5.
                        if (_is_N3 == true)
                        {
                            dou_NREM_Pro = 5.5;
                            dou_NREM_Pro2 = 6.5;
                            dou_NREM_Pro3 = 7.5;
                        }

                        // Wake rule on the movement spreads, with bm already divided by 100. It
                        // fires when both are above 90, their sum is above 210, bs is above 150,
                        // or bs is above 90 while the history has at most 360 entries (the first
                        // hour at one entry per 10 seconds).
                        if ((dismax_bed_bm > 90.00 && dismax_bed_bs > 90.00) || dismax_bed_bm + dismax_bed_bs > 210.00 ||
                            dismax_bed_bs > 150.00 || (dismax_bed_bs > 90.00 && _Bed_Sleep_Stages.Count <= 60 * 6))
                        {
                            // Awake also empties the window: 1200 samples here plus the 300
                            // removed below, so the next staging pass needs 30 fresh chunks.
                            _Now_Sleep_Bed_Stages = 4;
                            _Bed_lst_hr.RemoveRange(0, 1500 - 300);
                            _Bed_lst_br.RemoveRange(0, 1500 - 300);
                            _Bed_lst_bm.RemoveRange(0, 1500 - 300);
                            _Bed_lst_bs.RemoveRange(0, 1500 - 300);
                        }
                        else
                        {
                            // Until the history holds any entry of 1 or less (-1 gap entries
                            // included), a guess of 3 is lowered to 2.
                            if (_Bed_Sleep_Stages.Count(s => s <= 1) == 0)
                            {
                                if (_Now_Sleep_Bed_Stages == 3) _Now_Sleep_Bed_Stages = 2;
                            }
                            // The transition rules compare the guess with the previous stage. From
                            // out of bed (5), any guess other than 2, 4 or 5 becomes 2.
                            if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 5)
                            {
                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4) _Now_Sleep_Bed_Stages = 2;
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 4)
                            {
                                // From awake (4) the same applies, and a replacement is also
                                // scheduled so that 2 is held for a number of passes drawn from
                                // rd_WakeUp.
                                if (_Now_Sleep_Bed_Stages != 2 && _Now_Sleep_Bed_Stages != 5 && _Now_Sleep_Bed_Stages != 4)
                                {
                                    _Now_Sleep_Bed_Stages = 2;
                                    isWakeUp = true;
                                    int_WakeUp_All = rd_WakeUp.Next(4, 8);
                                    int_Replace_Value = 2;
                                }
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0)
                            {
                                // From 0, a guess of 4 becomes 2 and a guess of 3 becomes 1, so
                                // this rule steps a 3 down to 1.
                                if (_Now_Sleep_Bed_Stages == 4) _Now_Sleep_Bed_Stages = 2;
                                if (_Now_Sleep_Bed_Stages == 3) _Now_Sleep_Bed_Stages = 1;
                            }
                            else if (_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 3)
                            {
                                // From 3, a guess of 0 becomes 1.
                                if (_Now_Sleep_Bed_Stages == 0) _Now_Sleep_Bed_Stages = 1;
                            }
                            // From 0 or 2, a guess of 3 becomes 1, and 1 is then held for several
                            // passes. After the rule for 0 above, only a previous stage of 2 can
                            // still arrive here with a 3.
                            if ((_Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 0 || _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1] == 2)
                                && _Now_Sleep_Bed_Stages == 3)
                            {
                                _Now_Sleep_Bed_Stages = 1;
                                isWakeUp = true;
                                int_WakeUp_All = rd_WakeUp.Next(4, 7);
                                int_Replace_Value = 1;
                            }

                        }



                        // Slides the window by 300 samples (60 seconds) after every staging pass.
                        _Bed_lst_hr.RemoveRange(0, 300);
                        _Bed_lst_br.RemoveRange(0, 300);
                        _Bed_lst_bm.RemoveRange(0, 300);
                        _Bed_lst_bs.RemoveRange(0, 300);
                    }

                    // _is_N3 turns on when the stage is 1 and off when it is 4 or 5. It is checked
                    // on every normal chunk, not only on staging passes.
                    if (_is_N3 == false && _Now_Sleep_Bed_Stages == 1)
                    {
                        _is_N3 = true;
                    }
                    if (_is_N3 == true)
                    {
                        if (_Now_Sleep_Bed_Stages == 4 || _Now_Sleep_Bed_Stages == 5)
                        {
                            _is_N3 = false;
                        }
                    }
                    // Between staging passes the stage is unchanged, so the history repeats it
                    // once per chunk.
                    _Bed_Sleep_Stages.Add(_Now_Sleep_Bed_Stages);
                    // Trend outputs are set to 0 on every normal chunk.
                    _return.Bed_Hr_Trend = 0;
                    _return.Bed_Br_Trend = 0;
                    _return.Bed_Bm_Trend = 0;
                    _return.Bed_Sleep_Stages = _Bed_Sleep_Stages[_Bed_Sleep_Stages.Count - 1];
                }
                // Both branches arrive here to publish the stage and its label.
                _return.Sleep_Stages = _return.Bed_Sleep_Stages;
                // is_Deep_Sleep is set here and not cleared anywhere in this method, so once stage
                // 0 or 1 has been reported, later stage-2 chunks are labelled as sleep rather than
                // drowsy.
                if (_return.Bed_Sleep_Stages == 0 || _return.Bed_Sleep_Stages == 1)
                {
                    is_Deep_Sleep = true;
                }
                // Labels are 5 out of bed, 4 awake, 2 drowsy before any deep sleep and sleep after
                // it, -1 offline, and -2 abnormal data; 0, 1, 3 and any other value are labelled
                // sleep.
                switch (_return.Bed_Sleep_Stages)
                {
                    case 5:
                        _return.Bed_Sleep_Stages_Describe = "离床";
                        break;
                    case 4:
                        _return.Bed_Sleep_Stages_Describe = "清醒";
                        break;
                    case 2:
                        if (is_Deep_Sleep == false)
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
                // Model time advances 10 seconds per chunk in both branches, matching 50 samples
                // at five per second.
                _Model_Time = _Model_Time + 10;
                _return.Model_Time = TimeSpan.FromSeconds(_Model_Time);
            }
            catch (Exception e)
            {
                var stackTrace = e.StackTrace;
                // The error text is returned in _return rather than rethrown, and the other
                // _return fields keep whatever values they held when the exception occurred.
                _return.ErrMessage = e.ToString();
            }

        }
    }
}
