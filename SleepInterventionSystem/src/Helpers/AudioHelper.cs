/*
 * Prepares and plays an audio plan. Either DownloadAudioAsync overload copies the incoming items
 * into the private audioPlans list, renaming files on iOS, and then fetches them through the audio
 * manager into the cache folder. PlayAudioAsync later runs that same stored list, so a download
 * has to come first. NotifyPlayAudio broadcasts the title, duration and position over
 * MessagingCenter and listens for a native resume message, while ResumePlay restarts the four loop
 * players and broadcasts again. DisposeAsync releases the manager, drops the subscription and
 * sends a stop message.
 */
using BRARENEX.XamPlugin.Downloader;
using BRARENEX.XamPlugin.Solution;
using SelreLix.MindBody.Core;
using SleepInterventionSystem.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

using AudioPlan = BRARENEX.XamPlugin.Solution.AudioPlan;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 音频播放Helper
    /// </summary>
    public class AudioHelper
    {
        /// <summary>
        /// Created in the constructor and set to null by DisposeAsync; InnerDownloadAudioAsync,
        /// ResumePlay and DisposeAsync check it for null before use.
        /// </summary>
        AudioManager audioManager;
        /// <summary>
        /// The converted plan that PlayAudioAsync runs. It starts empty, and each download call
        /// with items replaces it with a new list; a null or empty input leaves the previous plan
        /// in place.
        /// </summary>
        List<AudioPlan> audioPlans = new List<AudioPlan>();
        /// <summary>
        /// Stored by NotifyPlayAudio so that ResumePlay can resend the same title.
        /// </summary>
        string audioPlanModeTitle;

        /// <summary>
        /// Stored by NotifyPlayAudio and cleared by DisposeAsync; while it is null, ResumePlay
        /// restarts the players but sends no update.
        /// </summary>
        IProcessController processController = null;

        /// <summary>
        /// Feedback audio goes to a "feedback" subfolder below the cache audio folder, which keeps
        /// it apart from the other files; directoryUri is passed to the manager as given.
        /// </summary>
        public AudioHelper(string directoryUri, bool isFeedback)
        {
            // 下载音频文件只能缓存到CacheFolder下
            string cacheDirectory = FileSystem.CacheDirectory;

            audioManager = new AudioManager(directoryUri,
                isFeedback
                ? Path.Combine(cacheDirectory, "audio", "feedback")
                : Path.Combine(cacheDirectory, "audio"));
        }

        /// <summary>
        /// 下载音频文件
        /// </summary>
        /// <param name="_return">返回值</param>
        /// <returns>错误返回信息</returns>
        public async Task<string> DownloadAudioAsync(List<BRARENEX.Sleep.Feedback.FeedbackParameter.AudioPlan> _return)
        {
            // Returns no error for null or empty input and leaves the stored plan untouched.
            if (_return == null || _return.Count == 0)
                return string.Empty;

            string msg = string.Empty;
            audioPlans = new List<AudioPlan>();
            for (int i = 0; i < _return.Count; i++)
            {
                var audioPlan = new AudioPlan
                {
                    AudioTrack = _return[i].AudioTrack,
                    Operation = _return[i].Operation,
                    PlanSeconds = _return[i].PlanSeconds,
                    Volume = _return[i].Volume
                };

                // On iOS the ".ogg" part of the name is replaced: tracks 1 and 4, and names
                // starting with "msleep", get ".caf", and all others get ".mp3". For example,
                // "rain.ogg" on track 2 becomes "rain.mp3". Other platforms keep the name as
                // given.
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        if (_return[i].AudioTrack == 1 || _return[i].AudioTrack == 4 || _return[i].FileNameWithExtension.StartsWith("msleep"))
                        {
                            audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension.Replace(".ogg", ".caf");
                        }
                        else
                        {
                            audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension.Replace(".ogg", ".mp3");
                        }
                        break;
                    default:
                        audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension;
                        break;
                }

                audioPlans.Add(audioPlan);
            }

            // Empty on success; otherwise a message naming the file that failed.
            msg = await InnerDownloadAudioAsync(audioPlans);

            return msg;
        }

        /// <summary>
        /// Does the same copy and iOS renaming as the overload above, for items that already have
        /// the local AudioPlan type; the two conversion loops are identical.
        /// </summary>
        public async Task<string> DownloadAudioAsync(List<AudioPlan> _return)
        {
            if (_return == null || _return.Count == 0)
                return string.Empty;

            string msg = string.Empty;
            audioPlans = new List<AudioPlan>();
            for (int i = 0; i < _return.Count; i++)
            {
                var audioPlan = new AudioPlan
                {
                    AudioTrack = _return[i].AudioTrack,
                    Operation = _return[i].Operation,
                    PlanSeconds = _return[i].PlanSeconds,
                    Volume = _return[i].Volume
                };

                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        if (_return[i].AudioTrack == 1 || _return[i].AudioTrack == 4 || _return[i].FileNameWithExtension.StartsWith("msleep"))
                        {
                            audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension.Replace(".ogg", ".caf");
                        }
                        else
                        {
                            audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension.Replace(".ogg", ".mp3");
                        }
                        break;
                    default:
                        audioPlan.FileNameWithExtension = _return[i].FileNameWithExtension;
                        break;
                }

                audioPlans.Add(audioPlan);
            }

            msg = await InnerDownloadAudioAsync(audioPlans);

            return msg;
        }

        /// <summary>
        /// A null tuple from DownloadAudiosAsync is treated as success; otherwise Item1 is the
        /// failed file name and Item2 is its exception.
        /// </summary>
        private async Task<string> InnerDownloadAudioAsync(List<AudioPlan> audioPlans)
        {
            if (audioManager == null) return string.Empty;

            Tuple<string, Exception> result = null;
            switch (Device.RuntimePlatform)
            {
                // On Android and iOS the platform downloader runs first. If it reports a failure,
                // the whole plan is downloaded again with the HTTP downloader, and only a second
                // failure is returned as a message.
                case Device.Android:
                case Device.iOS:
                    result = await audioManager.DownloadAudiosAsync(audioPlans, downloaderType: DownloaderType.PlatformDownloader);
                    if (result != null)
                    {
                        result = await audioManager.DownloadAudiosAsync(audioPlans, downloaderType: DownloaderType.HttpDownloader);
                        if (result != null)
                        {
                            return $"下载音频文件“{result.Item1}”失败：{Environment.NewLine}{result.Item2.Message}";
                        }
                    }
                    break;

                // Every other platform uses the HTTP downloader alone, with no retry.
                default:
                    result = await audioManager.DownloadAudiosAsync(audioPlans, downloaderType: DownloaderType.HttpDownloader);
                    if (result != null)
                    {
                        return $"下载音频文件“{result.Item1}”失败：{Environment.NewLine}{result.Item2.Message}";
                    }
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// 播放音频
        /// </summary>
        /// <returns>错误信息</returns>
        public async Task<string> PlayAudioAsync()
        {
            try
            {
                // Runs the plan stored by the last download. Any exception is logged and returned
                // as text, so callers check the string rather than catch.
                await audioManager?.DoAudioPlansAsync(audioPlans);
            }
            catch (Exception ex)
            {
                App.LogService.WriteError(ex, "AutoSleepControl.DownloadAudio.AudioManager.DoAudioPlansAsync");
                return "播放音频失败。" + ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sends the first update at once and then subscribes, so each later "PlayAudioFromNative"
        /// message resumes playback. Because ResumePlay already sends an update while a controller
        /// is set, each such message produces two "PlayAudio" messages.
        /// </summary>
        public void NotifyPlayAudio(string audioPlanModeTitle, IProcessController controller)
        {
            this.audioPlanModeTitle = audioPlanModeTitle;
            processController = controller;
            MessagingCenter.Send<object, AudioInfo>(this, "PlayAudio",
                   new AudioInfo
                   {
                       Title = audioPlanModeTitle,
                       Duration = controller.Duration.TotalSeconds,
                       Position = controller.Position.TotalSeconds
                   });

            // DisposeAsync removes this subscription using the same message name and subscriber.
            MessagingCenter.Subscribe<object, object>(this, "PlayAudioFromNative",
                (o1, o2) =>
                {
                    ResumePlay();
                    MessagingCenter.Send<object, AudioInfo>(this, "PlayAudio",
                                   new AudioInfo
                                   {
                                       Title = audioPlanModeTitle,
                                       Duration = controller.Duration.TotalSeconds,
                                       Position = controller.Position.TotalSeconds
                                   });
                });
        }

        /// <summary>
        /// Restarts whichever of the four loop players exist, and sends a position update only when
        /// a controller has been supplied; after DisposeAsync it does nothing because the manager
        /// is null.
        /// </summary>
        public void ResumePlay()
        {
            if (audioManager != null)
            {
                audioManager.LoopPlayer1?.Play();
                audioManager.LoopPlayer2?.Play();
                audioManager.LoopPlayer3?.Play();
                audioManager.LoopPlayer4?.Play();
                if (processController != null)
                {
                    MessagingCenter.Send<object, AudioInfo>(this, "PlayAudio",
                                  new AudioInfo
                                  {
                                      Title = audioPlanModeTitle,
                                      Duration = processController.Duration.TotalSeconds,
                                      Position = processController.Position.TotalSeconds
                                  });
                }
            }
        }

        /// <summary>
        /// Disposes the manager at most once. Then, on every call, it unsubscribes, sends
        /// "StopAudio" with a null payload and forgets the controller.
        /// </summary>
        public async Task DisposeAsync()
        {
            if (audioManager != null)
            {
                await audioManager.DisposeAsync();
                audioManager = null;
            }

            MessagingCenter.Unsubscribe<object, object>(this, "PlayAudioFromNative");
            MessagingCenter.Send<object, AudioInfo>(this, "StopAudio", null);
            processController = null;
        }
    }
}
