/*
 * Checks the JSON plan from SleepAudioPlan.GetAudioPlan, read back as ClsAudioPlan entries, each
 * with a track, a time in seconds, an operation, a volume and a file. The tests group entries by
 * track to check the automatic mode (first argument 1) and the semi-automatic mode (2). They also
 * pool 100 drawn plans to check that a changing background uses the whole first row of the private
 * static vAtmosphereChange table, read by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using Newtonsoft.Json;
using Sleep;
using Xunit;

namespace SleepInterventionSystem.Tests.Sleep
{
    public class SleepAudioPlanTests
    {
        [Fact]
        public void GetAudioPlan_Automatic_StaggersFiveTracksWithGuidanceLast()
        {
            var plans = JsonConvert.DeserializeObject<List<ClsAudioPlan>>(new SleepAudioPlan().GetAudioPlan(1));

            // Exactly tracks 1..5 appear, and no others.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, plans.Select(p => p.AudioTrack).Distinct().OrderBy(t => t));
            var firstStarts = new Dictionary<int, int>();
            foreach (var track in plans.GroupBy(p => p.AudioTrack))
            {
                // A track's start is its earliest entry by PlanSeconds.
                var first = track.OrderBy(p => p.PlanSeconds).First();
                // Each track opens by playing a file; later entries play (1) or set a volume (3).
                Assert.Equal(1, first.Operation);
                Assert.EndsWith(".ogg", first.FileNameWithExtension);
                Assert.All(track, p => Assert.Contains(p.Operation, new[] { 1, 3 }));
                Assert.All(track, p => Assert.InRange(p.Volume, 0, 1));
                Assert.All(track.Where(p => p.Operation == 1), p => Assert.EndsWith(".ogg", p.FileNameWithExtension));
                firstStarts[track.Key] = first.PlanSeconds;
            }
            // Tracks 1-4 start one after another 5-10 s apart; the guidance voice comes last.
            Assert.Equal(4, firstStarts.Where(s => s.Key != 5).Select(s => s.Value).Distinct().Count());
            Assert.True(firstStarts[5] > firstStarts.Where(s => s.Key != 5).Max(s => s.Value));
        }

        [Fact]
        public void GetAudioPlan_SemiAutomatic_HasNoGuidance()
        {
            var plans = JsonConvert.DeserializeObject<List<ClsAudioPlan>>(new SleepAudioPlan().GetAudioPlan(2, 1, 1, 1, 1, 1));

            Assert.NotEmpty(plans);
            Assert.DoesNotContain(plans, p => p.AudioTrack == 5);
        }

        [Fact]
        public void GetAudioPlan_ChangingBackground_DrawsFromTheWholeRow()
        {
            var played = new HashSet<string>();
            for (int i = 0; i < 100; i++)
            {
                // Each round uses a fresh instance. Only play entries (operation 1) on track 3
                // name background files, and these are pooled into one set.
                var plans = JsonConvert.DeserializeObject<List<ClsAudioPlan>>(new SleepAudioPlan().GetAudioPlan(1, 1, 1, 2, 1, 1));
                played.UnionWith(plans.Where(p => p.AudioTrack == 3 && p.Operation == 1).Select(p => p.FileNameWithExtension));
            }
            // Each night 2 to 4 background files are drawn at random from the row; over 100 nights
            // every file of the row, the first one included, gets played.
            var row = ((string[][])typeof(SleepAudioPlan).GetField("vAtmosphereChange", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[0];
            // The sorted sets are compared, so every file of the row must be played and nothing
            // outside the row.
            Assert.Equal(row.OrderBy(f => f), played.OrderBy(f => f));
        }
    }
}
