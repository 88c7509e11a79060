using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Media;
using BRARENEX.XamPlugin.AudioPlayer.Model;
using BRARENEX.XamPlugin.AudioPlayer.ViewModel;
using BRARENEX.XamPlugin.Downloader;
using Xunit;

namespace SleepInterventionSystem.Tests.Droid
{
    [Collection("App")]
    public class PluginAndroidTests
    {
        [Fact]
        public async Task AndroidDownloader_DownloadsToThePath013Asks()
        {
            DroidStart.Start();
            var source = Path.Combine(Path.GetTempPath(), "src-" + Guid.NewGuid().ToString("N") + ".mp3");
            File.WriteAllBytes(source, new byte[] { 1, 2, 3, 4, 5 });
            // The data root is a fresh folder, so "audio" does not exist yet; the download has to
            // create it.
            var target = Path.Combine(Android.Runtime.StandInSystem.DataRoot, "audio", "a.mp3");

            await PlatformDownloader.DownloadFileAsync("file://" + source, target);

            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(target));

            var missing = Path.Combine(Android.Runtime.StandInSystem.DataRoot, "audio", "b.mp3");
            await Assert.ThrowsAnyAsync<Exception>(() => PlatformDownloader.DownloadFileAsync("file://" + source + ".gone", missing));
            Assert.False(File.Exists(missing));
        }

        [Fact]
        public void LoopMediaPlayer_LoadsStartsPausesSetsVolumeAndReleases_For010()
        {
            DroidStart.Start();
            var file = Path.Combine(Path.GetTempPath(), "loop-" + Guid.NewGuid().ToString("N") + ".mp3");
            File.WriteAllBytes(file, new byte[] { 9 });

            var vm = new LoopMediaPlayerViewModel(new Audio(file), 0.5);
            var players = MediaPlayer.Live.Where(p => p.DataSource == file).ToList();
            // Two players are chained through NextMediaPlayer, so the second follows on when the
            // first finishes.
            Assert.Equal(2, players.Count);
            Assert.Same(players[1], players[0].NextMediaPlayer);
            Assert.Equal(0.5f, players[0].LeftVolume);

            vm.Play();
            Assert.True(players[0].IsPlaying);

            vm.Volume = 3;
            // A volume of 3 is clamped to 1, and the clamped value reaches every player.
            Assert.Equal(1d, vm.Volume);
            Assert.All(players, p => Assert.Equal(1f, p.RightVolume));

            // When the first player completes, it is released, the second plays, and two live
            // players remain for the file.
            players[0].RaiseCompletion();
            Assert.True(players[0].IsReleased);
            Assert.True(players[1].IsPlaying);
            Assert.Equal(2, MediaPlayer.Live.Count(p => p.DataSource == file));

            vm.Pause();
            Assert.DoesNotContain(MediaPlayer.Live, p => p.DataSource == file && p.IsPlaying);

            vm.Dispose();
            // Dispose removes every player for this file from the live set.
            Assert.DoesNotContain(MediaPlayer.Live, p => p.DataSource == file);
        }
    }
}
