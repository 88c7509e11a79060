/*
 * Runs one sleep session of the control and ends it. Mattress data and process-timer ticks feed
 * the mattress and sleep view models, and every 10-second position starts a background averaging
 * step that drives the sleep assessment. The assessment's change event updates counters, the
 * chart, feedback input and the report saver. Stopping goes through Stop, which tears down
 * components, arms a forced-stop timer and asks the assessment to stop. Either the assessment's
 * stop event or that timer then reaches FinalStopEvent, which saves and uploads the report and
 * resets the UI; feedback events separately download and play audio.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Sleep;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using AutoCES.ViewModels;
using BRARENEX.Device.Mattress;
using BRARENEX.Sleep.Feedback;
using static BRARENEX.Sleep.Feedback.FeedbackParameter;
using SelreLix.Core;
using SelreLix.Core.IO;
using SelreLix.Core.Services;
using SelreLix.IO.Xamarin.BLE;
using SelreLix.MindBody.Core;
using Prism.Ioc;
using Prism.Services;
using RestSharp;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SleepInterventionSystem.DAL;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Math = System.Math;
using Task = System.Threading.Tasks.Task;
using Timer = System.Timers.Timer;

namespace SleepInterventionSystem.Controls
{
    public partial class AutoSleepControl : ContentView, ISleepControl
    {
        private void MattressDP_ExceptionCaught(object sender, IoExceptionEventArgs e)
        { }

        /// <summary>
        /// 床垫断开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MattressDP_Closed(object sender, EventArgs e)
        {
            // The displayed and raw heart rate and breathing values are all set to -1, so none of
            // them keeps the last reading after the mattress closes.
            MattressViewModel.InnerModel.HeartRateDisplay = MattressViewModel.InnerModel.BreathingDisplay = -1;
            MattressViewModel.InnerModel.HeartRate = MattressViewModel.InnerModel.Breathing = -1;
        }

        /// <summary>
        /// 启动睡眠计算
        /// </summary>
        /// <param name="isResume"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public List<DataPoint> StartSleepAssessment(bool isResume, DateTime startTime)
        {
            // startType is 0 without a mattress data producer and 2 with one; the value is only
            // passed on to SleepViewModel.Start.
            int startType = 0;
            if (MattressDP != null)
            {
                startType = 2;
            }
            // Handlers are detached from the current assessment before Start, which may replace
            // SleepAssessment; otherwise the old object would keep raising into this control, or
            // the same object would get the handlers twice.
            if (SleepViewModel.SleepAssessment != null)
            {
                SleepViewModel.SleepAssessment.Sleep_Change_Event -= SleepAssessment_Sleep_Change_Event;
                SleepViewModel.SleepAssessment.Sleep_Stop_Event -= SleepAssessment_Sleep_Stop_Event;
            }
            List<DataPoint> insertedPeriods = new List<DataPoint>();
            // On resume, saved periods are expanded into one chart point per drawInterval. For
            // example, a period spanning 95 s with a 10 s drawInterval gives floor(9.5) = 9 points
            // at time1, time1+10 s, …, time1+80 s. A span of zero or less yields no points.
            if (isResume)
            {
                List<int> periods = new List<int>();
                TimeSpan startTimeSpan = startTime.TimeOfDay;
                TimeSpan time2 = default;
                foreach (var period in _mattressReportSaver.PeriodsJson)
                {
                    TimeSpan time1 = MattressReportSaver.SubtractTimeSpan(startTimeSpan, period.time[0]);
                    // time2 keeps the end of the last period after the loop and is passed to
                    // Start; with no saved periods it stays TimeSpan.Zero.
                    time2 = MattressReportSaver.SubtractTimeSpan(startTimeSpan, period.time[1]);
                    int count = (int)Math.Floor((time2.Subtract(time1).TotalSeconds / drawInterval.TotalSeconds));
                    for (int i = 0; i < count; i++)
                    {
                        insertedPeriods.Add(new DataPoint { YValue = period.status, TimeSpan = time1 });
                        periods.Add(period.status);
                        time1 = time1.Add(drawInterval);
                    }
                }
                // The resumed assessment is seeded with the saved movement and turn-over averages
                // and with the number of saved coughs whose status is 3 or more.
                SleepViewModel.Start(_mattressReportSaver.Report.move_avg, _mattressReportSaver.Report.trans_avg,
                    _mattressReportSaver.CoughsJson.Count(c => c.status >= 3), startType, true, periods, time2, _currentTime);
            }
            else
            {
                SleepViewModel.Start(startType);
            }


            // Handlers are attached to whatever assessment Start left in place.
            if (SleepViewModel.SleepAssessment != null)
            {
                SleepViewModel.SleepAssessment.Sleep_Change_Event += SleepAssessment_Sleep_Change_Event;
                SleepViewModel.SleepAssessment.Sleep_Stop_Event += SleepAssessment_Sleep_Stop_Event;
            }
            // The list is filled only when resuming; a fresh start returns it empty.
            return insertedPeriods;
        }


        /// <summary>
        /// 停止事件
        /// </summary>
        /// <param name="_return">最后对象</param>
        private void SleepAssessment_Sleep_Stop_Event(ESleep.DAL.MattressReportBase _return)
        {
            FinalStopEvent(_return);
        }


        /// <summary>
        /// Fallback path: if the assessment never raises its stop event, finalisation still runs
        /// when this timer elapses, with no final object.
        /// </summary>
        private void TimerForcedStop_Elapsed(object sender, ElapsedEventArgs e)
        {
            FinalStopEvent(null);
        }

        /// <summary>
        /// 最终报告生成
        /// </summary>
        private async void FinalStopEvent(ESleep.DAL.MattressReportBase _return)
        {
            // The forced-stop timer's Enabled flag is the once-only guard. Stop starts it, the
            // first of the stop event or the timer stops it here, and the later caller returns. A
            // call made without Stop having armed the timer does nothing.
            if (!_timerForcedStop.Enabled)
            {
                return;
            }
            _timerForcedStop.Stop();

            // Listeners are told on the main thread that the flow has stopped, before saving
            // begins.
            Device.BeginInvokeOnMainThread(() =>
            {
                FlowStoppedd(this, null);
            });
            // Saving, feedback evaluation and upload run off the UI thread.
            await Task.Run(async () =>
            {
                //保存数据库
                await _mattressReportSaver.SaveFinal(ProcessController.Position, _return);
                // Report is read after SaveFinal completes, so it holds the final values.
                DAL.MattressReport mattressReport = _mattressReportSaver.Report;
                //生成反馈
                if (FeedbackAssessment != null)
                {
                    // out_of_bed_avg is a count of period_json entries whose status is 5, not an
                    // average.
                    FeedbackAssessment.Sleep_Evaluate(
                         new SleepSummaryData
                         {
                             breath_avg = mattressReport.breath_avg,
                             cough_avg = mattressReport.cough_avg,
                             heart_avg = mattressReport.heart_avg,
                             move_avg = mattressReport.move_avg,
                             out_of_bed_avg = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ESleep.DAL.StatusData1>>(mattressReport.period_json).Count(s => s.status == 5),
                             period_data = mattressReport.period_data,
                             trans_avg = mattressReport.trans_avg,
                             sleep_hour = mattressReport.sleep_hour,
                             start_time = mattressReport.start_time,
                             end_time = mattressReport.end_time
                         });
                }
                // The export is saved under the final report Id and is not awaited.
                if (_exportRecordViewModel != null)
                {
                    _exportRecordViewModel.SaveAsync(mattressReport.Id);
                }

                //提交结果
                WebAPIResponse WebApiResponseMattressReport = await WebAPIHelper.InsertMattressReports();
                string errMessage = WebApiResponseMattressReport.Message;
                // The sleep checks run only when the upload returned no message. A session shorter
                // than 3 h fails, for example 2 h 50 min. So does one without any period of status
                // 0 or 1 and a positive time. Either case gets the insufficient-data message.
                if (string.IsNullOrEmpty(errMessage))
                {
                    //睡眠小于三小时
                    if (mattressReport.end_time.Subtract(mattressReport.start_time) < TimeSpan.FromHours(3)
                        || _mattressReportSaver.PeriodsData.Count(p => (p.status == 0 || p.status == 1) && p.time > TimeSpan.Zero) == 0)
                    {
                        errMessage = "睡眠数据不足，无法生成报告。";
                    }
                }
                //状态变更
                Device.BeginInvokeOnMainThread(async () =>
               {
                   // The alert is awaited before the buttons, loading overlay and status are
                   // reset. Setting IsStoped is what lets BtnStart_Clicked start again.
                   if (!string.IsNullOrEmpty(errMessage))
                   {
                       await pageDialogService.DisplayAlertAsync("提示", errMessage, "确定");
                   }
                   btnStop.IsVisible = false;
                   btnStart.IsVisible = true;
                   userDialogs.HideLoading();
                   Status = ProcessStatus.IsStoped;
                   ProcessController.Reset();
               });
            });
        }

        /// <summary>
        /// 反馈音频计算完成事件
        /// </summary>
        /// <param name="_return"></param>
        private async void FeedbackAssessment_Sleep_Feedback_Event(List<AudioPlan> _return)
        {
            // Audio plays only when the download returned an empty message.
            string message = await DownloadAudio(_return);
            if (string.IsNullOrEmpty(message))
            {
                await PlayAudio();
            }
        }

        private async void FeedbackAssessment_Sleep_Feedback_Event_Stop(List<AudioPlan> _return, int? _StopTime = null)
        {
            // No audio is set up for an empty or null plan, or for a stop time that is missing or
            // zero.
            if (_return == null || _return.Count == 0 || !_StopTime.HasValue || _StopTime == 0)
            {
                return;
            }
            // The audio manager is initialised again first, because StopComponents disposes it.
            await InitializeAudioManagerAsync();
            string message = await DownloadAudio(_return);
            if (string.IsNullOrEmpty(message))
            {
                await PlayAudio();
                // A positive stop time is in seconds, so 30 gives a 30000 ms disposal delay. A
                // negative value falls back to 10 s.
                if (_StopTime > 0)
                {
                    _timerDisposeAudioManager.Interval = _StopTime.Value * 1000;
                }
                else
                {
                    _timerDisposeAudioManager.Interval = 10 * 1000;
                }


                // When this timer elapses, TimerDispose_Elapsed releases the audio manager after
                // the played audio.
                _timerDisposeAudioManager.Start();
            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void TimerDispose_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped before disposing, so a repeating System.Timers.Timer does not
            // dispose again.
            _timerDisposeAudioManager.Stop();
            await DisposeAudioManagerAsync();
        }

        /// <summary>
        /// 下载音频
        /// </summary>
        /// <param name="_return"></param>
        /// <returns></returns>
        private async Task<string> DownloadAudio(List<AudioPlan> _return)
        {
            // Callers treat an empty message as a successful download.
            string message = await audioHelper.DownloadAudioAsync(_return);
            return message;
        }


        /// <summary>
        /// 播放音频
        /// </summary>
        /// <returns></returns>
        public async Task<string> PlayAudio()
        {
            var p = await audioHelper.PlayAudioAsync();
            return p;
        }

        /// <summary>
        /// 位移变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessController_PositionChanged(object sender, ProcessPositionChangedEventArgs e)
        {
            // Per-tick mattress updates and submission counting happen only when a mattress
            // producer exists. _lastTimeSubmitData accumulates ProcessController.Interval until it
            // reaches intervalSubmitData. Both must be in the same unit, milliseconds given how
            // intervalSubmitData is set. For example, a 1000 interval with 60000 submits every 60
            // ticks. A value of zero or less disables submission.
            if (MattressDP != null)
            {
                List<MattressRecord> singles = MattressViewModel.Update(e.Position);
                if (_exportRecordViewModel != null)
                {
                    _exportRecordViewModel.AddHR(e.Position, MattressViewModel.InnerModel.HeartRate);
                    _exportRecordViewModel.AddMattressRecord(singles);
                }
                if (intervalSubmitData > 0)
                {
                    _lastTimeSubmitData += ProcessController.Interval;
                    if (_lastTimeSubmitData >= intervalSubmitData)

                    {
                        _lastTimeSubmitData = 0;
                        SubmitMonitorData();
                    }
                }
            }


            // Seconds is the 0–59 component, so this runs at positions such as 00:01:20.
            // _currentTime is updated even without a mattress.
            if (e.Position.Seconds % 10 == 0)
            {
                _currentTime = e.Position;
                if (MattressDP != null)
                {
                    // The connection state is captured before the background task and later read
                    // by the sleep-change handler.
                    connectedMattress = MattressDP.State == DataProducerState.Connected;
                    // Averaging and the sleep update run on a background task that is not awaited.
                    _= Task.Run(() =>
                     {
                         List<MattressRecord> avgs = MattressViewModel.UpdateAvg(e.Position);
                         SleepViewModel.UpdateSleep(e.Position, avgs, connectedMattress);

                         // TotalMinutes is a whole multiple of 60 only at positions such as
                         // 01:00:00, so the export is saved hourly.
                         if (_currentTime.TotalMinutes % 60 == 0 && _exportRecordViewModel != null)
                         {
                             _exportRecordViewModel.SaveAsync(_mattressReportSaver.Report.Id);
                         }
                     });
                }
            }
        }

        /// <summary>
        /// 提交监控数据
        /// 提交：睡眠状态，心率平均值，呼吸平均值，体动
        /// 监控强制停止逻辑：在其他设备登入时，接口返回值为-2或-1，强制停止。返回值为1时更新提交间隔。
        /// </summary>
        private void SubmitMonitorData()
        {
            // Submission is fire-and-forget; the response is handled inside the task.
            Task.Run(async () =>
            {
                WebAPIResponse webApiResponse = await WebAPIHelper.SubmitMonitorData(_mattressDeviceSettings.UUID,
                    ProcessController.StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    (int)SleepViewModel.InnerModel.Sleep_Stage,
                    (int)MattressViewModel.InnerModel.HeartRateDisplay,
                    (int)MattressViewModel.InnerModel.BreathingDisplay,
                    SleepViewModel.InnerModel.BedBodyMovementTimes,
                    SleepViewModel.InnerModel.BedTurnOverTimes,
                    _mattressReportSaver.PeriodsJson);

                // Only a typed response with data is inspected. Codes -1 and -2 stop the session
                // on the main thread and show the other-device alert. Code 1 replaces the submit
                // interval with duration seconds × 1000, for example 30 → 30000. Other codes
                // change nothing.
                if (webApiResponse.RestResponse is IRestResponse<RespBase<SubmitMonitorDataResp>> restResponse)
                {
                    if (restResponse.Data != null)
                    {
                        switch (restResponse.Data.code)
                        {
                            case -2:
                            case -1:
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    Stop();
                                    pageDialogService?.DisplayAlertAsync("提示", "用户已在其他设备登录，本次" + StringHelper.GetSleepTypeString() + "停止。", "确定");
                                });
                                break;
                            case 1:
                                if (restResponse.Data.data != null && intervalSubmitData != restResponse.Data.data.duration * 1000)
                                {
                                    intervalSubmitData = restResponse.Data.data.duration * 1000;
                                }
                                break;
                        }
                    }
                }
            });
        }

        #region drawView
        /// <summary>
        /// 根据TimeSpan计算角度
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        float TimeSpanToAngle(TimeSpan time)
        {
            // The angle is the fraction of MaxDuration times 360, shifted by -90 so that zero
            // starts at the top. For example, 2 h of an 8 h MaxDuration gives 0.25 × 360 − 90 =
            // 0°, the three o'clock position.
            double s = time.TotalSeconds;
            double angle = s / MaxDuration.TotalSeconds * 360 - 90;

            return (float)angle;
        }
        #endregion

        #region 床垫事件

        /// <summary>
        /// 收到数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MattressDP_DataReceived(object sender, DataReceivedEventArgs e)
        {
            // Each packet goes to the view model and also to InvalidDataHelper at the current
            // position. The cast throws if e.Data is not a DecodeADData.
            MattressViewModel.AddData(e.Data);


            InvalidDataHelper.Instance.AddData(ProcessController.Position, (BRARENEX.Device.Mattress.Data.DecodeADData)e.Data);

        }
        #endregion

        #region 算法
        /// <summary>
        /// 睡眠计算事件
        /// </summary>
        /// <param name="_return"></param>
        private async void SleepAssessment_Sleep_Change_Event(SleepParameter _return)
        {
            // A null result skips the model updates, but the connection check and the stop/save
            // logic below still run.
            if (_return != null)
            {
                // Feedback gets stage data only in Auto mode and only while the process has not
                // completed.
                if (!ProcessController.IsCompleted
                    && _sleepType == SleepType.Auto)
                {
                    FeedbackAssessment?.AddData(new SleepDate_Stages
                    {
                        Sleep_Stages = _return.Bed_Sleep_Stages,
                        Bed_Info = new BedInfo
                        {
                            Bed_Br_Ave = _return.Bed_Br_Ave,
                            Bed_Bm_Num = _return.Bed_Bm_Num,
                            Bed_Shake_Num = _return.Bed_Shake_Num
                        }
                    });
                }
                // A null list gives a null Count, and null > 0 is false, so absent event lists are
                // skipped.
                if (_return.Bed_Body_Movement?.Count > 0)
                {
                    SleepViewModel.InnerModel.BedBodyMovementTimes += _return.Bed_Body_Movement.Count;
                }

                if (_return.Bed_Turn_Over?.Count > 0)
                {
                    SleepViewModel.InnerModel.BedTurnOverTimes += _return.Bed_Turn_Over.Count;
                }

                if (_return.Bed_Cough?.Count > 0)
                {
                    // Only coughs of level 3 or more are counted, matching the cough count used
                    // when resuming.
                    SleepViewModel.InnerModel.CoughTimes += _return.Bed_Cough.Count(b => b.Cough_Level >= 3);
                }

                //睡眠中间值
                SleepViewModel.InnerModel.AmplitudeSign = _return.Amplitude_Sign;
                SleepViewModel.InnerModel.Rate1 = _return.Change_Rate_1;
                SleepViewModel.InnerModel.Rate2 = _return.Change_Rate_2;
                SleepViewModel.InnerModel.HighWave = _return.High_Wave;
                SleepViewModel.InnerModel.LowWave = _return.Low_Wave;




                // The integer stage is mapped straight onto SleepStage.
                SleepViewModel.InnerModel.Sleep_Stage = (SleepStage)Enum.ToObject(typeof(SleepStage), _return.Sleep_Stages);
                SleepViewModel.InnerModel.Br_Avg = _return.Bed_Br_Ave;
                SleepViewModel.InnerModel.Sleep_Stages_Describe = _return.Bed_Sleep_Stages_Describe;

                 // The point is stamped with _currentTime. It is added through the main thread and
                 // awaited, so the chart collection changes before the saver update.
                 DataPoint period = new DataPoint { TimeSpan = _currentTime, YValue = _return.Sleep_Stages };
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    SleepViewModel.InnerModel.PeriodCollection.Add(period);
                });

                _mattressReportSaver.Update(_currentTime, _return, MattressViewModel.InnerModel, connectedMattress);
                MattressViewModel.CleanHXZT();
            }

            // Data is submitted at once when the mattress goes from disconnected to connected.
            if (!_lastConnectedMattress && connectedMattress)
            {
                SubmitMonitorData();
            }
           
            _lastConnectedMattress = connectedMattress;
            // Completion ends the session. Otherwise the saver saves at whole even minutes, for
            // example 00:04:00 but not 00:05:00.
            if (ProcessController.IsCompleted)
            {
                Stop();
            }
            else if (_currentTime.TotalMinutes % 2 == 0)
            {
                _mattressReportSaver.Save(_currentTime);
            }
        }

        /// <summary>
        /// 工作完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessController_ProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            // When the duration is a whole multiple of 10 s, this call is skipped and
            // SleepAssessment_Sleep_Change_Event calls Stop once IsCompleted is set. Otherwise,
            // for example for 8 h 5 s, Stop is called here.
            if (ProcessController.Duration.TotalSeconds % 10 != 0)
            {
                Stop();

            }
        }
        #endregion

        #region 停止
        /// <summary>
        /// Only the audio manager is released here, and the release is awaited.
        /// </summary>
        public async void StopComponentss()
        {
            await DisposeAudioManagerAsync();
        }

        /// <summary>
        /// Handlers are detached before ProcessController.Stop so that no further ticks reach this
        /// control. The audio disposal and the mattress disconnect are started without awaiting, so
        /// this method returns before they finish.
        /// </summary>
        private void StopComponents()
        {
            Settings.CurrentProject = null;
            ProcessController.PositionChanged -= ProcessController_PositionChanged;
            ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
            ProcessController.Stop();
            DisposeAudioManagerAsync();
            keepLiveService?.Stop();
            MattressViewModel.Stop();
            if (MattressDP != null)
            {
                // The server is told that the mattress is no longer in use only when a user UUID
                // is set.
                if (!string.IsNullOrEmpty(Helpers.Settings.Instance.UUID))
                {
                    WebAPIHelper.StopUseMattress(Helpers.Settings.Instance.UUID, _mattressDeviceSettings.UUID);
                }
                DisconnectMattressAsync();
                // The flag is reset to true, so the disconnected-to-connected submit in the change
                // handler is not triggered by this flag.
                _lastConnectedMattress = true;
            }
        }
        #endregion

        #region 开始停止
        public async Task Stop()
        {
            // Only a started session can stop, and repeated calls while stopping return at once.
            // The forced-stop timer is started before the assessment is told to stop, because
            // FinalStopEvent does nothing unless the timer is enabled. Without an assessment,
            // finalisation is called directly.
            if (Status != ProcessStatus.IsStarted)
            {
                return;
            }

            Status = ProcessStatus.IsStoping;
            userDialogs.ShowLoading("正在停止" + StringHelper.GetSleepTypeString() + "，请稍候");/*正在停止*/
            StopComponents();
            _timerForcedStop.Start();
            if (SleepViewModel.SleepAssessment != null)
            {
                SleepViewModel.SleepAssessment.Stop(_mattressReportSaver.Report, _mattressReportSaver.Bed_Real_Time_Complex_Collection);
            }
            else
            {
                FinalStopEvent(null);
            }
            SleepViewModel.Stop();
            HistoryPage.Reload = true;
        }
        #endregion

        #region 状态设置


        /// <summary>
        /// 图样大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridSleepStage_SizeChanged(object sender, EventArgs e)
        {

            // The ring stroke is 72 at a height of 940 and scales linearly; a height of 470 gives
            // 36.
            sleepPeriodCircle.StrokeWidth = (float)(72 * GridSleepStage.Height / 940);
        }
        #endregion

        /// <summary>
        /// 重新设置对象
        /// </summary>
        /// <param name="sleepType"></param>
        public void Reset(SleepType sleepType)
        {
            // Types other than Monitor and Auto leave autoSleepSettings unchanged.
            switch (sleepType)
            {
                case SleepType.Monitor:
                    autoSleepSettings = Settings.MonitorSleepSettings;
                    break;
                case SleepType.Auto:
                    autoSleepSettings = Settings.AutoSleepSettings;
                    break;
                default:
                    break;
            }
        }

        private void BtnStart_Clicked(object sender, EventArgs e)
        {
            // Clicks while starting or stopping are ignored; Start runs only from IsStoped.
            if (Status == ProcessStatus.IsStoped)
            {
                Start();
            }
        }

        public void ResumePlayAudio()
        {
            // Nothing happens when no audio helper exists.
            audioHelper?.ResumePlay();
        }

    }
}
