/*
 * Downloads an audio file from the backend fixture with HttpDownloader and compares it byte for
 * byte with a plain HttpClient fetch of the same URL. Each test instance works under its own
 * temporary folder, and Dispose deletes that folder. The tests cover creating missing folders and
 * keeping an existing file when overwrite isn't asked for. They also cover replacing the file when
 * overwrite is asked for, and a failed download throwing HttpRequestException while the old file
 * stays unchanged.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRARENEX.XamPlugin.Downloader;
using SleepInterventionSystem.Tests.Backend;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    /// <summary>Downloads of the audio files that stubs/Server serves.</summary>
    public class DownloaderTests : IDisposable, IClassFixture<BackendServer>
    {
        /// <summary>
        /// A single static client is shared by all tests and only fetches the expected bytes.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sis-dl-" + Guid.NewGuid().ToString("N"));
        private readonly string _audio;

        public DownloaderTests(BackendServer server) { _audio = server.Address + "/audio/scheme1_bg.ogg"; }

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public async Task DownloadsToAFileInANewFolder()
        {
            // Neither the temporary folder nor its audio subfolder exists yet, so the download has
            // to create both.
            var path = Path.Combine(_dir, "audio", "a.ogg");

            await HttpDownloader.DownloadFileAsync(_audio, path, 10);

            Assert.Equal(await Http.GetByteArrayAsync(_audio), File.ReadAllBytes(path));
        }

        [Fact]
        public async Task ExistingFileIsKeptWithoutOverwriteAndReplacedWithIt()
        {
            var path = Path.Combine(_dir, "a.ogg");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(path, "old");
            // Without overwrite nothing is asked for: a missing file would throw.
            await HttpDownloader.DownloadFileAsync(_audio + ".missing", path, 10);
            Assert.Equal("old", File.ReadAllText(path));

            await HttpDownloader.DownloadFileAsync(_audio, path, 10, true);
            Assert.Equal(await Http.GetByteArrayAsync(_audio), File.ReadAllBytes(path));
        }

        [Fact]
        public async Task FailedDownloadThrowsAndLeavesTheFileAlone()
        {
            var path = Path.Combine(_dir, "a.ogg");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(path, "old");
            // With overwrite set the request is made. The missing file makes it throw, and the
            // existing "old" content must still be there afterwards.
            await Assert.ThrowsAsync<HttpRequestException>(
                () => HttpDownloader.DownloadFileAsync(_audio + ".missing", path, 10, true));
            Assert.Equal("old", File.ReadAllText(path));
        }
    }
}
