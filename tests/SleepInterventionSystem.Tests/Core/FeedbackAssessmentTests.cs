/*
 * Drives FeedbackAssessment with a hand-built audio catalogue and with the server catalogue file,
 * then checks the audio plans it raises through its events. The first test starts the programme
 * and feeds twelve ten-second stage samples. It then polls the Sleep_Feedback_Event batches until
 * a volume step on track 1 appears, and checks the breathing-matched clip on track 4. The second
 * test compares a new night with two earlier summaries. It checks the clip that voices the bedtime
 * at the start and the six closing clips raised through Sleep_Feedback_Event_Stop after
 * Sleep_Evaluate. In both tests the handlers are attached before Start, because Start raises the
 * opening plan before it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BRARENEX.Sleep.Feedback;
using Newtonsoft.Json;
using Xunit;
using static BRARENEX.Sleep.Feedback.FeedbackParameter;

namespace SleepInterventionSystem.Tests.Core
{
    public class FeedbackAssessmentTests
    {
        /// <summary>
        /// Builds one catalogue entry. hz, serial and duration default to 0, 1 and 1.
        /// </summary>
        static Sleep_Audio A(string name, string type, string group, int hz = 0, int serial = 1, int duration = 1)
            => new Sleep_Audio { audio_name = name, audio_type = type, audio_group = group, audio_hz = hz, serial_number = serial, duration = duration };

        /// <summary>A catalogue with every group either programme draws from; the introduction lasts 30 s, other clips 1 s.</summary>
        static string Catalogue()
        {
            var list = new List<Sleep_Audio>();
            // Each of the groups WEC, W_300, M2_1 and N2_1 gets one clip per hz value from 10 to
            // 18, with serial numbers 0 to 4 following the index.
            int[] hz = { 10, 12, 14, 16, 18 };
            for (int i = 0; i < hz.Length; i++)
            {
                list.Add(A($"ec{hz[i]}.ogg", "EC", "WEC", hz[i], i));
                list.Add(A($"e2c{hz[i]}.ogg", "E2C", "W_300", hz[i], i));
                list.Add(A($"m2_{hz[i]}.ogg", "M2", "M2_1", hz[i], i));
                list.Add(A($"n2_{hz[i]}.ogg", "N2_0", "N2_1", hz[i], i));
            }
            for (int i = 0; i < 6; i++) list.Add(A($"bb{i}.ogg", "BB", "B", serial: i));
            list.Add(A("bc0.ogg", "BB", "C"));
            list.Add(A("bc1.ogg", "BB", "C", serial: 2));
            list.Add(A("ea0.ogg", "EA", "EA"));
            list.Add(A("ea1.ogg", "EA", "EA", serial: 2));
            list.Add(A("e2a0.ogg", "E2A", "E2A"));
            list.Add(A("e2a1.ogg", "E2A", "E2A", serial: 2));
            list.Add(A("va.ogg", "VA", "VA", duration: 30));
            list.Add(A("n1.ogg|n2.ogg", "NMV", "NMV_1B", serial: 1));
            list.Add(A("m1.ogg|m2.ogg", "NMV", "NMV_1B", serial: 2));
            list.Add(A("nv.ogg", "NMV", "NMV_1B", serial: 3));
            list.Add(A("vb.ogg", "VB", "VB"));
            list.Add(A("ve0.ogg", "VE", "VE"));
            list.Add(A("ve1.ogg", "VE", "VE", serial: 2));
            list.Add(A("vf.ogg", "VF", "VF"));
            list.Add(A("mb.ogg", "MB", "M_B"));
            list.Add(A("v2v.ogg", "V2V", "V2V"));
            list.Add(A("v2m.ogg", "V2M", "V2M", 12));
            list.Add(A("v2e.ogg", "V2E", "V2E"));
            list.Add(A("v2f.ogg", "V2F", "V2F"));
            return JsonConvert.SerializeObject(list);
        }

        [Fact]
        public async Task SleepStagesAndBreathingTurnIntoAudioPlans()
        {
            var batches = new List<List<AudioPlan>>();
            // The history is empty and the night starts at 22:00 today. Only Sex is set on the
            // user.
            var assessment = new FeedbackAssessment(new UserInfo { Sex = 1 }, Catalogue(), new List<SleepSummaryData>(),
                new SleepSummaryData { start_time = DateTime.Today.AddHours(22) });
            // The polling loop reads the list under the same lock. Each batch is copied with
            // ToList when it is raised.
            assessment.Sleep_Feedback_Event += plans => { lock (batches) batches.Add(plans.ToList()); };

            // The opening batch is already there when Start returns, so Single on the next line
            // finds exactly one batch.
            assessment.Start(1);

            // The opening plan: tracks 1-4 start playing and track 5 speaks the introduction.
            var opening = batches.Single();
            foreach (var track in new[] { 1, 2, 3, 4 })
                Assert.Contains(opening, p => p.AudioTrack == track && p.Operation == 1 && p.PlanSeconds < 10);
            Assert.Contains(opening, p => p.AudioTrack == 5 && p.Operation == 1 && p.FileNameWithExtension == "va.ogg");

            // Ten-second samples: stage 1 (asleep lightly), breathing 14 per minute.
            for (int i = 0; i < 12; i++)
                assessment.AddData(new SleepDate_Stages { Sleep_Stages = 1, Bed_Info = new BedInfo { Bed_Br_Ave = 14 } });

            AudioPlan firstAid = null;
            // Polls every 50 ms, at most 100 times, about 5 seconds in all. It stops as soon as
            // any batch after the opening one holds a volume step (operation 3) on track 1.
            for (int wait = 0; wait < 100 && firstAid == null; wait++)
            {
                await Task.Delay(50);
                lock (batches)
                    firstAid = batches.Skip(1).SelectMany(b => b).FirstOrDefault(p => p.AudioTrack == 1 && p.Operation == 3);
            }
            // Disposes the assessment before the later batches are copied out for checking.
            assessment.Dispose();

            List<AudioPlan> later;
            lock (batches) later = batches.Skip(1).SelectMany(b => b).ToList();
            // While the introduction runs, track 4 follows the breathing rate: the clip tagged 14.
            Assert.Contains(later, p => p.AudioTrack == 4 && p.Operation == 1 && p.PlanSeconds == 0 && p.FileNameWithExtension.EndsWith("14.ogg"));
            // Then the sleep-aid period turns the tracks down step by step, track 1 from 0.3 by 0.02.
            Assert.NotNull(firstAid);
            Assert.Equal(0, firstAid.PlanSeconds);
            // The step value is compared to two decimal places.
            Assert.Equal(0.28, firstAid.Volume, 2);
        }
    

        [Fact]
        public void NightEndPicksItsClosingClipsFromTheServerCatalogue()
        {
            // stubs/Server's catalogue (copied beside the tests), two earlier nights, and a night that went to bed and woke
            // later, slept longer, with a faster heart and more movement, getting up and coughing than they did.
            var earlier = Enumerable.Range(1, 2).Select(d => new SleepSummaryData
            {
                start_time = DateTime.Today.AddDays(-d).AddHours(22), end_time = DateTime.Today.AddDays(1 - d).AddHours(6),
                sleep_hour = 6, heart_avg = 60, move_avg = 6, trans_avg = 6, cough_avg = 6
            }).ToList();
            // Today minus one hour is 23:00 yesterday, an hour after the 22:00 starts of both
            // earlier nights.
            var start = DateTime.Today.AddHours(-1);
            // The catalogue is read from data/sleep_audio.json in the test output folder.
            var assessment = new FeedbackAssessment(new UserInfo { Sex = 1 }, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "sleep_audio.json")),
                earlier, new SleepSummaryData { start_time = start });
            List<AudioPlan> opening = null, closing = null;
            // ??= keeps only the first batch raised, which is the opening plan.
            assessment.Sleep_Feedback_Event += plans => opening ??= plans.ToList();
            assessment.Sleep_Feedback_Event_Stop += (plans, seconds) => closing = plans.ToList();

            assessment.Start(1);
            // The bedtime, an hour past the usual, is voiced from the SSA group.
            Assert.Contains(opening, p => p.AudioTrack == 5 && p.FileNameWithExtension == "ssa_a_2_h.ogg");
            // Every value is above the earlier nights': 8 hours against 6, heart 70 against 60, 16
            // against 6 for move_avg, trans_avg and cough_avg, and an end at 08:00 instead of
            // 06:00.
            assessment.Sleep_Evaluate(new SleepSummaryData
            {
                start_time = start, end_time = DateTime.Today.AddHours(8), sleep_hour = 8, heart_avg = 70, move_avg = 16, trans_avg = 16, cough_avg = 16, out_of_bed_avg = 2
            });
            assessment.Dispose();

            // The comparison is ordered, so the six closing clips must arrive in exactly this
            // sequence.
            Assert.Equal(new[] { "esa_b_2_h.ogg", "esa_c_2_h.ogg", "esa_d_2_h.ogg", "esa_e_2_h.ogg", "esa_f_2_h.ogg", "esa_g_2_h.ogg" },
                closing.Select(p => p.FileNameWithExtension));
        }
    }
}
