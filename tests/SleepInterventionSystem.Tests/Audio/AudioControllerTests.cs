/*
 * Checks that AudioController.StartAsync gets a scheme from a local BackendServer, downloads its
 * audio into the cache and returns an empty error string. The WebController's static URIs point at
 * that server during the test and are restored in finally.
 */
using System.IO;
using Android.App;
using NonFeedbackAppBase.Util.Audio;
using NordaRio.Core.Controllers;
using SleepInterventionSystem.Tests.Backend;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.AudioParts
{
    [Collection("App")]
    public class AudioControllerTests
    {
        [Fact]
        public void StartAsync_fetches_the_free_scheme_downloads_its_audio_and_starts_playing()
        {
            // The static values are saved so the finally block can put them back for other tests.
            var uriHttp = WebController.IXSATRO_URI_HTTP;
            var appUri = WebController.IXSATRO_APP_URI;
            using var server = new BackendServer();
            try
            {
                Forms.Init(new Activity(), null);
                WebController.IXSATRO_URI_HTTP = server.Address + "/";
                WebController.IXSATRO_APP_URI = server.Address + "/cloud-app";
                var folder = Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "audio/NonFeedbackFreeS/");
                // Emptied first, so any .ogg files found below must come from this run's download.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);

                var controller = new AudioController();
                var error = controller.StartAsync(AudioPlanMode.YJSM, 30).GetAwaiter().GetResult();
                controller.StopAsync();

                // An empty string is StartAsync's success result.
                Assert.Equal(string.Empty, error);
                Assert.NotEmpty(Directory.GetFiles(folder, "*.ogg"));
            }
            finally
            {
                WebController.IXSATRO_URI_HTTP = uriHttp;
                WebController.IXSATRO_APP_URI = appUri;
            }
        }
    }
}
