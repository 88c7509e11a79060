/*
 * Starts and stops audio playback for a chosen plan mode. StartAsync checks the mode and duration,
 * fetches the audio list from the web API, and turns it into timed audio plans. It then downloads
 * and plays those plans through an AudioHelper. The helper sits in a field shared with StopAsync,
 * and each start disposes the previous helper first. Errors come back as a string that is empty on
 * success.
 */
using System;
using System.Threading.Tasks;
using RestSharp;
using BRARENEX.Sleep.NonFeedback.Free;
using NordaRio.Core.Controllers;
using NordaRio.Core.Net;
using System.IO;
using System.Collections.Generic;
using Method = RestSharp.Method;

namespace NonFeedbackAppBase.Util.Audio
{
    public class AudioController
    {
        private NonFeedbackFreeAssessment nonFeedbackFreeAssessment;
        private AudioHelper audioHelper;

        public async Task<string> StartAsync(AudioPlanMode mode, int minutes)
        {
            // Only these three modes are accepted; every other AudioPlanMode value, including
            // Invalid, is rejected.
            switch (mode)
            {
                case AudioPlanMode.PLHF:
                case AudioPlanMode.YJSM:
                case AudioPlanMode.QLZM:
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid AudioPlanMode: {0}", mode));
            }
            if (minutes <= 0)
                throw new ArgumentNullException("minutes cannot equals or less than 0");

            WebAPIResponse response = await GetFreeSleepAudio();

            // A failed request returns the server's message instead of throwing, so no download or
            // playback happens.
            if (response.Code != ErrorCode.SUCCEED)
                return response.Message;

            if (!(response.Response is GetFreeSleepAudioResp resp))
                throw new ArgumentNullException("GetFreeSleepAudioResp cannot be null");

            nonFeedbackFreeAssessment = new NonFeedbackFreeAssessment(resp.list);
            // The enum's numeric value is passed, for example PLHF becomes 2.
            List<NonFeedbackFreeParameter.AudioPlan> audioPlans = nonFeedbackFreeAssessment.Start((int)mode, minutes);
            if (resp.list == null || resp.list.Length == 0)
                throw new ArgumentException("audioPlans cannot be null");

            // PLHF maps to one folder, while YJSM and QLZM share the other; the same relative
            // folder is used for both the remote URI and the local cache path.
            string subDirectory = "audio/" + (mode == AudioPlanMode.PLHF ? "NonFeedbackFreeT" : "NonFeedbackFreeS") + "/";
            if (audioHelper != null)
            {
                await audioHelper.DisposeAsync();
                audioHelper = null;
            }
            audioHelper = new AudioHelper(
                WebController.IXSATRO_URI_HTTP + subDirectory,
                Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, subDirectory));

            string errMessage = await audioHelper.DownloadAudioAsync(audioPlans);
            if (string.IsNullOrEmpty(errMessage))
            {
                await audioHelper.PlayAudioAsync();
            }
            return errMessage;
        }

        public async void StopAsync()
        {
            if (audioHelper != null)
            {
                // The field is cleared before the await so code running meanwhile no longer sees
                // the helper being disposed.
                var helper = audioHelper;
                audioHelper = null;
                await helper.DisposeAsync();
            }
        }

        private async Task<WebAPIResponse> GetFreeSleepAudio()
        {
            RestRequest request = new RestRequest(Method.GET);
            var response = await WebController.AccessWebAPIAsync<GetFreeSleepAudioResp>(
                new RestClient(WebController.IXSATRO_APP_URI + "/scheme/getFreeSleepAudio"), request);
            return response;
        }
    }

    class GetFreeSleepAudioResp
    {
        public string list { get; set; }
    }
}
