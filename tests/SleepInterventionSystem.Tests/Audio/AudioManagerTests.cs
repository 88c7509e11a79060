using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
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
            var manager = new AudioManager("http://unused/", dir);

            manager.DoAudioPlansAsync(new List<AudioPlan>
            {
                new AudioPlan { AudioTrack = 5, PlanSeconds = 0, Operation = 1, FileNameWithExtension = "voice.ogg", Volume = 0.4 },
                new AudioPlan { AudioTrack = 5, PlanSeconds = 1, Operation = 3, Volume = 0.8 },
            }).GetAwaiter().GetResult();

            Assert.True(MainThreadQueue.RunUntil(() => manager.SimplePlayer5 != null, TimeSpan.FromSeconds(5)));
            Assert.Equal("voice", manager.SimplePlayer5.CurrentAudio.FileName);
            Assert.Equal(0.4, manager.SimplePlayer5.Volume, 3);

            Assert.True(MainThreadQueue.RunUntil(() => manager.SimplePlayer5.Volume > 0.5, TimeSpan.FromSeconds(5)));
            Assert.Equal(0.8, manager.SimplePlayer5.Volume, 3);
            manager.DisposeAsync().GetAwaiter().GetResult();
        }
    }
}
