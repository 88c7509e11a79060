using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRARENEX.XamPlugin.Downloader;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class DownloaderTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sis-dl-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public async Task DownloadsToAFileInANewFolder()
        {
            var audio = Encoding.ASCII.GetBytes("OggS fake audio");
            using (var server = new LocalHttpServer("/audio/a.ogg", audio))
            {
                var path = Path.Combine(_dir, "audio", "a.ogg");

                await HttpDownloader.DownloadFileAsync(server.BaseUri + "audio/a.ogg", path, 10);

                Assert.Equal(audio, File.ReadAllBytes(path));
            }
        }

        [Fact]
        public async Task ExistingFileIsKeptWithoutOverwriteAndReplacedWithIt()
        {
            var path = Path.Combine(_dir, "a.ogg");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(path, "old");
            using (var server = new LocalHttpServer("/a.ogg", Encoding.ASCII.GetBytes("new")))
            {
                await HttpDownloader.DownloadFileAsync(server.BaseUri + "a.ogg", path, 10);
                Assert.Equal("old", File.ReadAllText(path));
                Assert.Equal(0, server.Requests);

                await HttpDownloader.DownloadFileAsync(server.BaseUri + "a.ogg", path, 10, true);
                Assert.Equal("new", File.ReadAllText(path));
            }
        }

        [Fact]
        public async Task FailedDownloadThrowsAndLeavesTheFileAlone()
        {
            var path = Path.Combine(_dir, "a.ogg");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(path, "old");
            using (var server = new LocalHttpServer("/a.ogg", new byte[] { 1 }))
            {
                await Assert.ThrowsAsync<HttpRequestException>(
                    () => HttpDownloader.DownloadFileAsync(server.BaseUri + "missing.ogg", path, 10, true));
                Assert.Equal("old", File.ReadAllText(path));
            }
        }
    }
}
