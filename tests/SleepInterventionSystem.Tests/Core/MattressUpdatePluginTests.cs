using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRARENEX.Standard.MattressUpdatePlugin;
using Encoder = BRARENEX.Standard.MattressUpdatePlugin.Encoder;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class MattressUpdatePluginTests
    {
        [Fact]
        public void UpdateFrameHasHeaderLengthCrcAndChecksum()
        {
            var payload = Encoding.ASCII.GetBytes("123456789");

            var frame = Encoder.GetUpdateDataPack(payload);

            Assert.Equal(6 + 9 + 2 + 1, frame.Length);
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x12, 0x0A, 0x00 }, frame.Take(6));
            Assert.Equal(payload, frame.Skip(6).Take(9));
            // CRC-16 with init 0x6363 (CRC_A) of "123456789" is 0xBF05, sent low byte first.
            Assert.Equal(new byte[] { 0x05, 0xBF }, frame.Skip(15).Take(2));
            byte xor = 0;
            foreach (var b in frame.Take(frame.Length - 1)) xor ^= b;
            Assert.Equal(xor, frame.Last());
        }

        [Fact]
        public async Task DownloadsTheFirmwareFromTheServer()
        {
            var firmware = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            using (var server = new LocalHttpServer("/firmware/mattress.bin", firmware))
            {
                var bytes = await Downloader.DownloadUpdatePackAsync(server.BaseUri + "firmware/mattress.bin", 10);

                Assert.Equal(firmware, bytes);
            }
        }

        [Fact]
        public async Task FailedFirmwareDownloadThrows()
        {
            using (var server = new LocalHttpServer("/firmware/mattress.bin", new byte[] { 1 }))
            {
                await Assert.ThrowsAsync<HttpRequestException>(
                    () => Downloader.DownloadUpdatePackAsync(server.BaseUri + "firmware/missing.bin", 10));
            }
        }
    }
}
