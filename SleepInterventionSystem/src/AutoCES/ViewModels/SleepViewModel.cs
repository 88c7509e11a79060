/*
 * Drives a sleep assessment from mattress readings. The Start overloads create and start a
 * Sleep.SleepAssessment, then start the base view model. UpdateSleep turns each batch of
 * MattressRecord values into Sleep.SleepData and hands it to that assessment. Stop disposes the
 * assessment before stopping the base. The assessment lives in SleepAssessment and is replaced
 * whole on every start, so UpdateSleep is meant to run between a start and Stop.
 * SleepChangeEventArgs is a separate set of sleep-stage and bed statistic properties.
 */
using ESleep.DAL;
using SolsaTor.Core.Common;
using SelreLix.Core.Codec;
using SelreLix.MindBody.Core;
using SleepInterventionSystem;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.Services;
using SleepInterventionSystem.ViewModels;
using System;
using System.Collections.Generic;
namespace AutoCES.ViewModels
{
    public class SleepViewModel : DefaultMindBodyViewModelBase<SleepModel>
    {
        public Sleep.SleepAssessment SleepAssessment { get; private set; }
        private TimeSpan _currentTime;
        public SleepViewModel(IProcessController processController) :
            base(processController)
        {
        }
        public void Start(int vMode)
        {
            StartSleepAssessment(vMode);
            Start();
        }
        /// <summary>
        /// Same as Start(int), but it forwards the restart state to the assessment and writes the
        /// three bed event counts into InnerModel after the base Start has run.
        /// </summary>
        public void Start(int bedBodyMovementTimes, int bedTurnOverTimes, int coughTimes, int vMode, bool vRestart = false, List<int> vHistory_Sleep_State = null,TimeSpan vEndTimeSpan = default, TimeSpan vRestartTimeSpan = default)
        {
            StartSleepAssessment(vMode, vRestart, vHistory_Sleep_State, vEndTimeSpan, vRestartTimeSpan);
            Start();
            InnerModel.BedBodyMovementTimes = bedBodyMovementTimes;
            InnerModel.BedTurnOverTimes = bedTurnOverTimes;
            InnerModel.CoughTimes = coughTimes;
        }

        /// <summary>
        /// Any running assessment is disposed before the new one is built, so at most one is alive;
        /// the restart flag, history list and both time spans pass through unchanged.
        /// </summary>
        public void StartSleepAssessment(int vMode, bool vRestart = false, List<int> vHistory_Sleep_State = null, TimeSpan vEndTimeSpan = default, TimeSpan vRestartTimeSpan = default)
        {
            if (SleepAssessment != null)
            {
                SleepAssessment.Dispose();
                SleepAssessment = null;
            }
            SleepAssessment = new Sleep.SleepAssessment(vMode, vRestart, vHistory_Sleep_State, vEndTimeSpan, vRestartTimeSpan);
            SleepAssessment.Start();
        }

        public void UpdateSleep(TimeSpan currentTime, List<MattressRecord> listMattress, bool connectedMattress)
        {
            _currentTime = currentTime;
            try
            {
                int i = 0;
                // With no record list the mattress counts as disconnected and 50 placeholder
                // entries are made, e.g. null input with connectedMattress true still yields 50
                // items whose bed values are all -1.
                if (listMattress == null)
                {
                    connectedMattress = false;
                    i = 50;
                }
                else
                {
                    i = listMattress.Count;
                }
                List<Sleep.SleepData> sleepDatas = new List<Sleep.SleepData>();
                // A connected mattress copies breathing, heart rate, body movement and shake from
                // each record in order; otherwise one entry with all -1 values is made per slot,
                // so the batch length is the list length or 50.
                if (connectedMattress)
                {
                    for (int a = 0; a < i; a++)
                    {
                        sleepDatas.Add(new Sleep.SleepData()
                        {
                            BedData = new Sleep.BedData()
                            {
                                BedBr = listMattress[a].Breathing,
                                BedHr = listMattress[a].HeartRate,
                                BedBm = listMattress[a].BodyMovement,
                                BedShake = listMattress[a].Shake
                            },
                        });
                    }
                    SleepAssessment.AddData(sleepDatas);
                }
                else
                {
                    for (int b = 0; b < i; b++)
                    {
                        sleepDatas.Add(new Sleep.SleepData()
                        {
                            BedData = new Sleep.BedData()
                            {
                                BedBr = -1,
                                BedHr = -1,
                                BedBm = -1,
                                BedShake = -1
                            },
                        });
                    }
                    SleepAssessment.AddData(sleepDatas);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a call while SleepAssessment is null, is logged and
                // swallowed, so callers never see an exception from this method.
                App.LogService.WriteError(e, "SleepViewModel.UpdateSleep");
            }
        }
        /// <summary>
        /// Accepts every decoded packet without using it; sleep data reaches the assessment only
        /// through UpdateSleep.
        /// </summary>
        protected override bool AddDataInner(IDecodeData data)
        {
            return true;
        }

        /// <summary>
        /// Adds the two spans and drops whole days once the sum reaches 24 hours, e.g. 23:00 plus
        /// 02:30 gives 1.01:30:00 and returns 01:30:00.
        /// </summary>
        private TimeSpan ConvertTimeSpan(TimeSpan originalTime, TimeSpan currentTime)
        {
            var result = originalTime.Add(currentTime);
            if (result.Days >= 1)
            {
                result = new TimeSpan(result.Hours, result.Minutes, result.Seconds);
            }

            return result;
        }
        /// <summary>
        /// Builds "times;statuses" with each part comma separated in list order, e.g. times 0 and
        /// 30 with statuses 1 and 2 give "0,30;1,2"; the list needs at least one item, because the
        /// trailing comma is removed by position.
        /// </summary>
        private string ConvertPoints(List<StatusData2> dataCollection)
        {
            var result = string.Empty;
            var resultTime = string.Empty;
            foreach (var item in dataCollection)
            {
                resultTime += item.time + ",";
                result += item.status + ",";
            }
            resultTime = resultTime.Remove(resultTime.Length - 1);
            result = result.Remove(result.Length - 1);
            return resultTime + ";" + result;
        }
        public override void Stop()
        {
            if (SleepAssessment != null)
            {
                // Dispose errors are ignored and the field is cleared in finally, so base.Stop
                // always runs and the next start builds a fresh assessment.
                try
                {
                    SleepAssessment.Dispose();
                }
                catch (Exception e)
                {
                }
                finally
                {
                    SleepAssessment = null;
                }
            }
            base.Stop();
        }
    }

    /// <summary>
    /// Plain property bag for a sleep change notification; it computes nothing, so each value is
    /// whatever the code raising the event assigns.
    /// </summary>
    public class SleepChangeEventArgs : EventArgs
    {
        public bool InvalidValue { get; set; }
        public TimeSpan CurrentTime { get; set; }

        public double AmplitudeSign { get; set; }
        public double Rate1 { get; set; }
        public double Rate2 { get; set; }
        public double HighWave { get; set; }
        public double LowWave { get; set; }

        public int BandSleepStages { get; set; }
        public int MattressSleepStages { get; set; }
        public int SleepStages { get; set; }
        public double Bed_Br_Ave { get; set; }
        public double Bed_Bm_SD { get; set; }
        public double Bed_Hr_SD { get; set; }
        public double Bed_Br_SD { get; set; }
        public int Bed_Bm_Num { get; set; }
        public int Bed_Shake_Num { get; set; }
        public DataPoint PeriodDP { get; set; }
    }
}
