/*
 * Converts assessment audio plans into playable AudioPlan entries, downloads their files through
 * an AudioManager, and drives playback from the same converted list. DownloadAudioAsync must run
 * before PlayAudioAsync, because it fills the audioPlans field that playback reads. Download and
 * play report failure as a non-empty string and success as an empty one. Once DisposeAsync has
 * nulled the manager, download, play and resume do nothing.
 */
using BRARENEX.XamPlugin.Downloader;
using BRARENEX.XamPlugin.Solution;
using BRARENEX.Sleep.NonFeedback.Free;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using System;

namespace NonFeedbackAppBase.Util.Audio
{
    public class AudioHelper
    {
        private AudioManager audioManager;
        private List<AudioPlan> audioPlans = new List<AudioPlan>();

        public AudioHelper(string directoryUri, string directoryPath)
        {
            audioManager = new AudioManager(directoryUri, directoryPath);
        }

        /// <summary>
        /// 下载音频
        /// </summary>
        /// <returns>错误信息。为空时，才表示音频下载成功。</returns>
        public async Task<string> DownloadAudioAsync(List<NonFeedbackFreeParameter.AudioPlan> _return)
        {
            // Null or empty input returns an empty string, which callers read as success, and
            // leaves any previously converted plans untouched.
            if (_return == null || _return.Count == 0)
            {
                return string.Empty;
            }
            // The list is rebuilt on each call so plans from an earlier download are not played.
            audioPlans = new List<AudioPlan>();
            for (int i = 0; i < _return.Count; i++)
            {
                AudioPlan audioPlan = new AudioPlan()
                {
                    AudioTrack = _return[i].AudioTrack,
                    Operation = _return[i].Operation,
                    PlanSeconds = _return[i].PlanSeconds,
                    Volume = _return[i].Volume
                };

                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        // On iOS, tracks 1 and 4 and files whose names start with msleep swap an
                        // .ogg extension for .caf, and all others swap it for .mp3; for example, a
                        // track 2 file a.ogg becomes a.mp3. Other platforms keep the name as
                        // given.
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
            string errMessage = await InnerDownloadAudioAsync(audioPlans);
            return errMessage;
        }
        private async Task<string> InnerDownloadAudioAsync(List<AudioPlan> audioPlans)
        {
            if (audioManager == null)
            {
                return string.Empty;
            }
            Tuple<string, Exception> result;

            switch (Device.RuntimePlatform)
            {
                // On Android and iOS the platform downloader is tried first; a non-null result
                // means it failed, and the whole list is retried with the HTTP downloader. Only a
                // failure of both produces an error message, naming the file and exception from
                // the second attempt.
                case Device.Android:
                case Device.iOS:
                    //先试MP3
                    result = await audioManager.DownloadAudiosAsync(audioPlans, 100, false, DownloaderType.PlatformDownloader);
                    if (result != null)
                    {
                        //再用原来格式下载
                        result = await audioManager.DownloadAudiosAsync(audioPlans, 100, false, DownloaderType.HttpDownloader);
                        if (result != null)
                        {
                            return "下载音频文件“" + result.Item1 + "”失败：" + Environment.NewLine + result.Item2.Message;
                        }
                    }
                    break;
                default:
                    result = await audioManager.DownloadAudiosAsync(audioPlans, 100, false, DownloaderType.HttpDownloader);
                    if (result != null)
                    {
                        return "下载音频文件“" + result.Item1 + "”失败：" + Environment.NewLine + result.Item2.Message;
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// 播放音频
        /// </summary>
        /// <returns>错误信息。为空时，才表示音频播放成功。</returns>
        public async Task<string> PlayAudioAsync()
        {
            try
            {
                if (audioManager != null)
                {
                    await audioManager.DoAudioPlansAsync(audioPlans);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from playback are caught and turned into a message, so callers never
                // see them thrown.
                return "播放音频失败。" + ex.Message;
            }
            return string.Empty;
        }

        public void NotifyPlayAudio(string audioPlanModeTitle, double totalSeconds, double currentSeconds)
        {
        }

        /// <summary>
        /// Calls Play on each of the four loop players that is not null.
        /// </summary>
        public void ResumePlay(double totalSeconds, double currentSeconds)
        {
            if (audioManager != null)
            {
                audioManager.LoopPlayer1?.Play();
                audioManager.LoopPlayer2?.Play();
                audioManager.LoopPlayer3?.Play();
                audioManager.LoopPlayer4?.Play();
            }
        }

        public async Task DisposeAsync()
        {
            if (audioManager != null)
            {
                // The manager is nulled after disposal so a second DisposeAsync call does nothing.
                await audioManager.DisposeAsync();
                audioManager = null;
            }
        }
    }
}
