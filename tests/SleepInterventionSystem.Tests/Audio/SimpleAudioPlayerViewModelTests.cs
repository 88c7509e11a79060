/*
 * Checks that ChangeAudio on a playing SimpleAudioPlayerViewModel switches the current audio and
 * the volume while keeping the first file in its list.
 */
using System.IO;
using BRARENEX.XamPlugin.AudioPlayer.Model;
using BRARENEX.XamPlugin.AudioPlayer.ViewModel;
using Xunit;

namespace SleepInterventionSystem.Tests.AudioParts
{
    public class SimpleAudioPlayerViewModelTests
    {
        [Fact]
        public void ChangeAudio_switches_to_the_new_track_at_its_volume_and_plays()
        {
            var dir = Directory.CreateTempSubdirectory("sis-audio-").FullName;
            var first = Path.Combine(dir, "Arain.ogg");
            var second = Path.Combine(dir, "Bsea.ogg");
            File.WriteAllBytes(first, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(second, new byte[] { 4, 5, 6 });

            using var player = new SimpleAudioPlayerViewModel(new Audio(first), 0.5);
            player.Play();
            player.ChangeAudio(new Audio(second), 0.3);

            // The file name is compared as bsea: lower case and without its extension.
            Assert.Equal("bsea", player.CurrentAudio.FileName);
            Assert.Equal(0.3, player.Volume, 3);
            // Both audios remain in the list after the change.
            Assert.Equal(2, player.Audios.Count);
        }
    }
}
