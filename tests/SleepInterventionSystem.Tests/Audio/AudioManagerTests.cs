/*
 * Feeds AudioPlan lists to AudioManager over a temporary folder of small .ogg files and watches
 * the players it creates. One test traces a track 5 plan that starts a file and changes its volume
 * one second later; the other disposes the manager while a second plan is still waiting, then
 * checks that no player was opened on the new file. Players are observed by polling
 * MainThreadQueue or by looking through MediaPlayer.Live.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Media;
using BRARENEX.XamPlugin.AudioPlayer.Android;
using BRARENEX.XamPlugin.Solution;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SleepInterventionSystem.Tests.AudioParts
{
    [Collection("App")]
    public class AudioManagerTests
    {
        [Fact]
        public void DoAudioPlansAsync_runs_a_track5_plan_second_by_second()
        {
            Forms.Init(new Activity(), null);
            var dir = Directory.CreateTempSubdirectory("sis-plan-").FullName;
            File.WriteAllBytes(Path.Combine(dir, "voice.ogg"), new byte[] { 1, 2, 3 });
            // The folder given here is where the plans' file names are looked up.
            var manager = new AudioManager("http://unused/", dir);

            // The plan at second 0 starts voice.ogg on track 5 at volume 0.4; the plan at second 1
            // is expected to bring the volume to 0.8.
            manager.DoAudioPlansAsync(new List<AudioPlan>
            {
                new AudioPlan { AudioTrack = 5, PlanSeconds = 0, Operation = 1, FileNameWithExtension = "voice.ogg", Volume = 0.4 },
                new AudioPlan { AudioTrack = 5, PlanSeconds = 1, Operation = 3, Volume = 0.8 },
            }).GetAwaiter().GetResult();

            // The player is created through the main thread queue, so the test pumps that queue
            // until the player exists or five seconds pass.
            Assert.True(MainThreadQueue.RunUntil(() => manager.SimplePlayer5 != null, TimeSpan.FromSeconds(5)));
            Assert.Equal("voice", manager.SimplePlayer5.CurrentAudio.FileName);
            Assert.Equal(0.4, manager.SimplePlayer5.Volume, 3);

            // The volume passing 0.5 shows that the one-second plan has run; the exact value is
            // then checked to three decimal places.
            Assert.True(MainThreadQueue.RunUntil(() => manager.SimplePlayer5.Volume > 0.5, TimeSpan.FromSeconds(5)));
            Assert.Equal(0.8, manager.SimplePlayer5.Volume, 3);
            manager.DisposeAsync().GetAwaiter().GetResult();
        }

        [Fact]
        public void DisposeAsync_while_a_new_plan_waits_for_a_track_change_starts_no_player()
        {
            Forms.Init(new Activity(), null);
            DependencyService.Register<LoopMediaPlayer>();
            var dir = Directory.CreateTempSubdirectory("sis-plan-").FullName;
            File.WriteAllBytes(Path.Combine(dir, "rain.ogg"), new byte[] { 1, 2, 3 });
            var sea = Path.Combine(dir, "sea.ogg");
            File.WriteAllBytes(sea, new byte[] { 4, 5, 6 });
            var manager = new AudioManager("http://unused/", dir);

            // Track 1 starts rain.ogg and fades it in, so its player is changing audio when the next plan comes.
            manager.DoAudioPlansAsync(new List<AudioPlan>
            {
                new AudioPlan { AudioTrack = 1, PlanSeconds = 0, Operation = 1, FileNameWithExtension = "rain.ogg", Volume = 1 },
            }).GetAwaiter().GetResult();
            // Not awaited, so this plan is still pending while track 1 is changing audio.
            var pending = manager.DoAudioPlansAsync(new List<AudioPlan>
            {
                new AudioPlan { AudioTrack = 1, PlanSeconds = 0, Operation = 1, FileNameWithExtension = "sea.ogg", Volume = 1 },
            });
            manager.DisposeAsync().GetAwaiter().GetResult();
            // Awaited only after disposal, so the pending plan finishes against a disposed
            // manager.
            pending.GetAwaiter().GetResult();

            Assert.Null(manager.LoopPlayer1);
            // No live MediaPlayer was opened on sea.ogg.
            Assert.DoesNotContain(MediaPlayer.Live, p => p.DataSource == sea);
        }
    }
}
