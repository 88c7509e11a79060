/*
 * Plays an audio sleep plan and times it. PlayAsync builds a plan list, either from one
 * user-supplied URL or from a scheme fetched from the web API, and downloads the files through an
 * AudioHelper. It then starts playback and runs ProcessController as a timer for the chosen
 * duration. Controller position updates are re-raised as PlanPlayerPositionChanged, and when the
 * controller completes, the player stops itself through StopAsync. Status gates the calls:
 * PlayAsync proceeds only from IsStoped and StopAsync only from IsStarted, and StopAsync disposes
 * the AudioHelper so the next play creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRARENEX.XamPlugin.Solution;
using SelreLix.Core.Mvvm;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Models;

namespace SleepInterventionSystem.Helpers
{
    public class PlanPlayer : NotifyPropertyChanged
    {
        private List<AudioPlan> audioPlans;
        private AudioHelper audioHelper;

        public DefaultProcessController ProcessController { get; set; }
        public PlayPlayerStatus Status { get; set; } = PlayPlayerStatus.IsStoped;
        public int Duration { get; private set; }

        public event ProcessCompletedEventHandler PlanPlayerCompleted;
        public event ProcessPositionChangedEventHandler PlanPlayerPositionChanged;
        public event ProcessStartedEventHandler PlanPlayerStarted;

        public PlanPlayer()
        {
            ProcessController = new DefaultProcessController(1000, TimeSpan.FromSeconds(0));
        }

        /// <summary>
        /// These keep their values across calls, so a YouChange play with an empty url reuses the
        /// previous file name and path, or empty strings on the first call.
        /// </summary>
        private string audioPath = string.Empty;
        private string audioFileName = string.Empty;
        private string audioUrl = string.Empty;

        /// <summary>
        /// Returns an empty string on success, otherwise an error message for the caller to show.
        /// The duration argument is used only in YouChange mode, since the other modes replace it
        /// from settings or the fetched scheme.
        /// </summary>
        public async Task<string> PlayAsync(int mode, int duration, string url)
        {
            string errMessage = string.Empty;
            // A call while starting or started is ignored, and the empty result looks the same as
            // a success.
            if (Status != PlayPlayerStatus.IsStoped)
            {
                return errMessage;
            }

            // IsStarting makes any call that arrives during the awaits below return early.
            Status = PlayPlayerStatus.IsStarting;
            WebAPIResponse response = null;
            // Because the list is cleared here, the following check always passes and a plan is
            // rebuilt on every play.
            audioPlans = null;
            var audioPlanModeStr = StringHelper.GetAudioPlanModeString((AudioPlanMode)mode);

            if (audioPlans == null || audioPlans.Count == 0)
            {
                if (mode == (int)AudioPlanMode.YouChange)
                {
                    this.audioUrl = url;
                    if (!string.IsNullOrEmpty(url))
                    {
                        this.audioFileName = this.audioUrl.Substring(this.audioUrl.LastIndexOf('/') + 1);
                        this.audioPath = this.audioUrl.Remove(this.audioUrl.LastIndexOf('/') + 1);
                    }

                    audioPlans = new List<AudioPlan>();
                    // A single plan entry on track 1 at second 0 with volume 1 plays the one file.
                    audioPlans.Add(new AudioPlan
                    {
                        AudioTrack = 1,
                        PlanSeconds = 0,
                        Operation = 1,
                        FileNameWithExtension = this.audioFileName,
                        Volume = 1,
                    });
                    audioHelper = new AudioHelper(this.audioPath, false);
                    errMessage = await audioHelper.DownloadAudioAsync(audioPlans);
                }
                else
                {
                    // A non-empty Message in the response is treated as failure, and no scheme is
                    // read.
                    response = await WebAPIHelper.GetSleepScheme(mode, Settings.Instance.UUID);
                    if (!string.IsNullOrEmpty(response.Message))
                    {
                        errMessage = "获取方案失败." + "\r\n" + response.Message;
                    }
                    else
                    {
                        var schemeResp = response.Response as SleepSchemeResponse;
                        switch ((AudioPlanMode)mode)
                        {
                            case AudioPlanMode.WSXQ:
                                duration = (int)Settings.Instance.ManualSleepSettings.WSXQSleepTime.TotalSeconds;
                                break;
                            case AudioPlanMode.YJSM:
                                duration = (int)Settings.Instance.ManualSleepSettings.YJSMSleepTime.TotalSeconds;
                                break;
                            case AudioPlanMode.QLZM:
                                duration = (int)Settings.Instance.ManualSleepSettings.QLZMSleepTime.TotalSeconds;
                                break;
                            default:
                                // Schemes give time in minutes, so a time of 30 becomes 1800
                                // seconds.
                                duration = (int)TimeSpan.FromMinutes(schemeResp.time).TotalSeconds;
                                break;
                        }

                        audioPlans = schemeResp.scheme;
                        audioHelper = new AudioHelper("http://audio-server.example/audio/", false);
                        errMessage = await audioHelper.DownloadAudioAsync(audioPlans);
                    }
                }
            }

            if (string.IsNullOrEmpty(errMessage))
            {
                try
                {
                    if (audioHelper != null)
                    {
                        // Removing before adding keeps exactly one subscription of each handler
                        // across repeated plays.
                        ProcessController.PositionChanged -= ProcessController_PositionChanged;
                        ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
                        ProcessController.PositionChanged += ProcessController_PositionChanged;
                        ProcessController.ProcessCompleted += ProcessController_ProcessCompleted;
                        await audioHelper.PlayAudioAsync();
                        // Reset comes before setting Duration and Start, so a previous run's
                        // position does not carry into this one.
                        ProcessController.Reset();
                        ProcessController.Duration = TimeSpan.FromSeconds(duration);
                        ProcessController.Start();
                        Status = PlayPlayerStatus.IsStarted;
                        Duration = duration;
                        PlanPlayerStarted?.Invoke(this, new EventArgs());
                        audioHelper.NotifyPlayAudio(audioPlanModeStr, ProcessController);
                    }
                }
                catch (Exception ex)
                {
                    App.LogService.WriteError(ex, "ManualSleepControl.Start.AudioManager.DoAudioPlansAsync");
                    errMessage = "播放音频失败。" + ex.Message;
                }
            }
            // On any error the status returns to IsStoped, so a later PlayAsync is accepted.
            if (!string.IsNullOrEmpty(errMessage))
            {
                Status = PlayPlayerStatus.IsStoped;
                return errMessage;
            }
            return errMessage;
        }

        /// <summary>
        /// PlanPlayerCompleted is raised both for a manual stop and when the timer runs out through
        /// the completion handler.
        /// </summary>
        public async Task StopAsync()
        {
            if (Status != PlayPlayerStatus.IsStarted)
            {
                return;
            }

            // Detaching first means the controller's events no longer reach this player once it
            // has stopped.
            ProcessController.PositionChanged -= ProcessController_PositionChanged;
            ProcessController.ProcessCompleted -= ProcessController_ProcessCompleted;
            ProcessController.Stop();
            Status = PlayPlayerStatus.IsStoped;
            PlanPlayerCompleted?.Invoke(this, new ProcessCompletedEventArgs());
            if (audioHelper != null)
            {
                await audioHelper.DisposeAsync();
                audioHelper = null;
            }
        }

        private void ProcessController_PositionChanged(object sender, ProcessPositionChangedEventArgs e)
        {
            PlanPlayerPositionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// async void because it is an event handler; it turns the timer's completion into a full
        /// stop and disposal.
        /// </summary>
        private async void ProcessController_ProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            await StopAsync();
        }
    }
}
