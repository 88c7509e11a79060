/*
 * Builds a seven-clip catalogue, asks NonFeedbackFreeAssessment.Start for mode 1 over 30 minutes,
 * and checks by track the whole plan list it returns. Track 5 carries the two voice clips and
 * track 2 the background with its fade. Track 1 carries the BB, ED and EC clips with their volumes
 * and a last step at 1800 s, which is 30 minutes in seconds.
 */
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Sleep.NonFeedback.Free;
using Newtonsoft.Json;
using Xunit;
using FreeAudio = BRARENEX.Sleep.NonFeedback.Free.NonFeedbackFreeParameter.Sleep_Audio;

namespace SleepInterventionSystem.Tests.Core
{
    public class NonFeedbackFreeTests
    {
        static FreeAudio A(string name, int duration, string type, string group, int serial = 1)
            => new FreeAudio { audio_name = name, duration = duration, audio_type = type, audio_group = group, serial_number = serial };

        [Fact]
        public void Mode1With30MinutesPlansVoiceBackgroundAndFadesEndingAtT()
        {
            var catalogue = new List<FreeAudio>
            {
                A("bb.ogg", 300, "S_BB", "BB"),
                A("ed.ogg", 300, "S_ED", "ED1"),
                A("ec1.ogg", 300, "S_EC", "EC1", 1),
                A("ec2.ogg", 300, "S_EC", "EC1", 2),
                A("bkm.ogg", 600, "S_BKM", "K"),
                A("va.ogg", 120, "S_VA", "A"),
                A("vb.ogg", 120, "S_VB", "B"),
            };

            // Start returns the plans directly. The arguments are mode 1 and 30 minutes, so T is
            // 1800 seconds.
            var plans = new NonFeedbackFreeAssessment(JsonConvert.SerializeObject(catalogue)).Start(1, 30);

            Assert.NotNull(plans);
            // Track 5: the two voice clips back to back.
            var voice = plans.Where(p => p.AudioTrack == 5).ToList();
            Assert.Equal(new[] { "va.ogg", "vb.ogg" }, voice.Select(p => p.FileNameWithExtension));
            // va.ogg lasts 120 s, so vb.ogg starts at 120 and the voice ends at 240.
            Assert.Equal(new[] { 0, 120 }, voice.Select(p => p.PlanSeconds));
            Assert.All(voice, p => Assert.Equal(0.8, p.Volume));

            // Track 2: background from 0, then 40 volume steps from 0.5 down to 0.1, the last at T.
            var background = plans.Where(p => p.AudioTrack == 2).ToList();
            Assert.Equal(1, background[0].Operation);
            Assert.Equal("bkm.ogg", background[0].FileNameWithExtension);
            Assert.Equal(0.5, background[0].Volume);
            var steps = background.Skip(1).ToList();
            Assert.Equal(40, steps.Count);
            Assert.All(steps, p => Assert.Equal(3, p.Operation));
            Assert.Equal(280, steps[0].PlanSeconds);      // 240 s of voice + (1440-240)/30
            // Steps fall every (1440 − 240) / 30 = 40 s, so step 29 lands at 240 + 30 × 40 = 1440.
            // The last ten steps then share the remaining 360 s at 36 s each, which puts step 39
            // at 1800.
            Assert.Equal(1440, steps[29].PlanSeconds);
            Assert.Equal(1800, steps[39].PlanSeconds);
            // Going from 0.5 down to 0.1 over 40 steps is 0.01 per step.
            Assert.Equal(0.1, steps[39].Volume, 2);

            // Track 1: BB and ED after the voice, then the EC group, fading to 0.2 at T.
            var track1 = plans.Where(p => p.AudioTrack == 1).ToList();
            var plays = track1.Where(p => p.Operation == 1).ToList();
            Assert.Equal(new[] { 240, 570, 900, 1350 }, plays.Select(p => p.PlanSeconds));
            // The order of bb and ed is not checked, so their names are sorted before comparing.
            Assert.Equal(new[] { "bb.ogg", "ed.ogg" }, plays.Take(2).Select(p => p.FileNameWithExtension).OrderBy(n => n));
            // Within group EC1 the serial-2 clip, ec2, plays before ec1.
            Assert.Equal(new[] { "ec2.ogg", "ec1.ogg" }, plays.Skip(2).Select(p => p.FileNameWithExtension));
            Assert.Equal(new[] { 0.7, 0.69, 0.68, 0.5 }, plays.Select(p => p.Volume));
            Assert.Equal(1800, track1.Last().PlanSeconds);
            Assert.Equal(0.2, track1.Last().Volume, 2);
        }
    }
}
