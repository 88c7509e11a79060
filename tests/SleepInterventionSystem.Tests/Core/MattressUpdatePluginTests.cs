/*
 * Checks the update plugin's Encoder frame layout on a known payload. It also checks its
 * Downloader against the firmware file served by the backend fixture: a successful download must
 * match an HttpClient fetch, and a missing file must throw HttpRequestException.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BRARENEX.Standard.MattressUpdatePlugin;
using Encoder = BRARENEX.Standard.MattressUpdatePlugin.Encoder;
using SleepInterventionSystem.Tests.Backend;
using Xunit;

namespace SleepInterventionSystem.Tests.Core
{
    public class MattressUpdatePluginTests : IClassFixture<BackendServer>
    {
        private readonly string _firmware;

        public MattressUpdatePluginTests(BackendServer server) { _firmware = server.Address + "/firmware/mattress_2.0.0.bin"; }

        [Fact]
        public void UpdateFrameHasHeaderLengthCrcAndChecksum()
        {
            var payload = Encoding.ASCII.GetBytes("123456789");

            var frame = Encoder.GetUpdateDataPack(payload);

            // The frame is 6 header bytes, 9 payload bytes, a 2-byte CRC and the XOR byte: 18
            // bytes in all, which is the 0x12 in the length field.
            Assert.Equal(6 + 9 + 2 + 1, frame.Length);
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0x00, 0x12, 0x0A, 0x00 }, frame.Take(6));
            Assert.Equal(payload, frame.Skip(6).Take(9));
            // CRC-16 with init 0x6363 (CRC_A) of "123456789" is 0xBF05, sent low byte first.
            Assert.Equal(new byte[] { 0x05, 0xBF }, frame.Skip(15).Take(2));
            // The last byte is the XOR of every byte before it, CRC included.
            byte xor = 0;
            foreach (var b in frame.Take(frame.Length - 1)) xor ^= b;
            Assert.Equal(xor, frame.Last());
        }

        [Fact]
        public async Task DownloadsTheFirmwareFromTheServer()
        {
            var bytes = await Downloader.DownloadUpdatePackAsync(_firmware, 10);

            using var http = new HttpClient();
            Assert.Equal(await http.GetByteArrayAsync(_firmware), bytes);
        }

        [Fact]
        public async Task FailedFirmwareDownloadThrows()
        {
            await Assert.ThrowsAsync<HttpRequestException>(
                () => Downloader.DownloadUpdatePackAsync(_firmware + ".missing", 10));
        }
    }
}
