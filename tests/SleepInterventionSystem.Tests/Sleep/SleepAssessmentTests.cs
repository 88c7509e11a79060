/*
 * Drives SleepAssessment in mattress mode along two paths. On the live path, Start and then
 * AddData with 50-sample blocks raise Sleep_Change_Event once per block. On the end-of-night path,
 * Stop recomputes a stored MattressReportBase from its JSON and point fields plus a per-slot
 * complexity list, and hands the result to Sleep_Stop_Event. Block and Run build and feed the live
 * stream, holding each block back until the previous block's event arrives. Night and Complexity
 * build a two-hour stored night, and StageAt reads the recomputed spans back at a clock time
 * across midnight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ESleep.DAL;
using Newtonsoft.Json;
using Sleep;
using Xunit;

namespace SleepInterventionSystem.Tests.Sleep
{
    /// <summary>
    /// The mattress staging engine as SleepInterventionSystem drives it: SleepAssessment(2) (Only_Bed), Start, then
    /// AddData with 50 BedData (10 s at 5 samples/s) per call, one Sleep_Change_Event per block.
    /// </summary>
    public class SleepAssessmentTests
    {
        const int MattressMode = 2;

        /// <summary>
        /// random.Next(-2, 3) jitters heart rate by −2..+2 and Next(-1, 2) jitters breathing by
        /// −1..+1, since upper bounds are exclusive. A heart rate of 0 stays exactly 0 so the block
        /// reads as an empty bed, while breathing of 0 still gets jitter of −1..+1. A seeded Random
        /// makes each test's stream repeat run to run.
        /// </summary>
        static List<SleepData> Block(Random random, double hr, double br, double bm = 0, double shake = 0)
        {
            return Enumerable.Range(0, 50).Select(_ => new SleepData
            {
                BedData = new BedData
                {
                    BedHr = hr == 0 ? 0 : hr + random.Next(-2, 3),
                    BedBr = br + random.Next(-1, 2),
                    BedBm = bm,
                    BedShake = shake
                }
            }).ToList();
        }

        /// <summary>
        /// Plain values copied inside the handler, one per raised event, so the assertions run
        /// after the stream without touching the engine.
        /// </summary>
        class Seen
        {
            public int Stage;
            public string Describe;
            public double Complex;
            public TimeSpan ModelTime;
            public string Error;
        }

        /// <summary>
        /// Returns one Seen per event, in raise order. After each AddData the loop waits up to 10 s
        /// on the semaphore, which the handler releases once per event. So every block must raise
        /// an event before the next is sent, and a silent block fails the test instead of hanging
        /// it.
        /// </summary>
        static List<Seen> Run(SleepAssessment assessment, IEnumerable<List<SleepData>> blocks)
        {
            var seen = new List<Seen>();
            var signal = new SemaphoreSlim(0);
            assessment.Sleep_Change_Event += p =>
            {
                seen.Add(new Seen { Stage = p.Bed_Sleep_Stages, Describe = p.Bed_Sleep_Stages_Describe, Complex = p.Bed_Real_Time_Complex, ModelTime = p.Model_Time, Error = p.ErrMessage });
                signal.Release();
            };
            assessment.Start();
            foreach (var block in blocks)
            {
                // As on the phone, the next block comes after the engine has taken the last one.
                assessment.AddData(block);
                Assert.True(signal.Wait(TimeSpan.FromSeconds(10)), "no Sleep_Change_Event for a block");
            }
            // Reached only after the last block's event has arrived.
            assessment.Dispose();
            return seen;
        }

        [Fact]
        public void MattressStream_RaisesStagePerBlock_StagesAfterFiveMinutes_AndOffBed()
        {
            var random = new Random(7);
            var blocks = new List<List<SleepData>>();
            // 40 blocks (6 min 40 s) of a quiet sleeper, then two blocks of an empty bed (heart rate 0).
            for (int i = 0; i < 40; i++)
            {
                blocks.Add(Block(random, 62, 15));
            }
            blocks.Add(Block(random, 0, 0));
            blocks.Add(Block(random, 0, 0));

            var seen = Run(new SleepAssessment(MattressMode), blocks);

            // 42 blocks give 42 events: one per block, including the empty-bed ones.
            Assert.Equal(42, seen.Count);
            Assert.All(seen, s => Assert.Null(s.Error));
            // Model time moves 10 s per block, so the 42nd block ends at 42 × 10 = 420 s.
            Assert.Equal(TimeSpan.FromSeconds(420), seen[41].ModelTime);
            // Until the 1500-sample (5 min) window is full the engine keeps the seed stage: awake.
            Assert.All(seen.Take(29), s => { Assert.Equal(4, s.Stage); Assert.Equal("清醒", s.Describe); });
            // The 30th block gives the first estimate: a quiet sleeper right after awake is drowsy (2).
            Assert.Equal(2, seen[29].Stage);
            Assert.Equal("思睡", seen[29].Describe);
            Assert.True(seen[29].Complex > 0);
            // Indices 29..39 are the remaining quiet blocks with a full window, and any sleep
            // stage 0..3 passes. Index 40 is the first empty-bed block.
            Assert.All(seen.Skip(29).Take(11), s => Assert.InRange(s.Stage, 0, 3));
            // The first heart-rate-0 block already gives off-bed (5), with no delay.
            Assert.Equal(5, seen[40].Stage);
            Assert.Equal("离床", seen[40].Describe);
        }

        [Fact]
        public void MattressStream_SignalLostForTwoBlocksResumesTheStageFromBefore()
        {
            var random = new Random(7);
            var blocks = new List<List<SleepData>>();
            // 35 good blocks: the window fills at index 29, so index 34 already holds a real
            // estimate to compare with after the loss.
            for (int i = 0; i < 35; i++)
            {
                blocks.Add(Block(random, 62, 15));
            }
            // Two blocks of lost signal (heart rate -1), then good data again.
            for (int i = 0; i < 2; i++)
            {
                var lost = Block(random, 62, 15);
                // Only the heart rate is set to −1. Breathing and movement stay as in a good
                // block.
                lost.ForEach(d => d.BedData.BedHr = -1);
                blocks.Add(lost);
            }
            // Index 37 is the first good block after the loss, the one the last two assertions
            // read.
            blocks.Add(Block(random, 62, 15));

            var seen = Run(new SleepAssessment(MattressMode), blocks);

            Assert.InRange(seen[34].Stage, 0, 3);
            Assert.All(seen.Skip(35).Take(2), s => { Assert.Equal(-1, s.Stage); Assert.Equal("掉线", s.Describe); });
            // 掉线复原: the stage from before the loss comes back at once, not 掉线.
            Assert.Equal(seen[34].Stage, seen[37].Stage);
            Assert.Equal(seen[34].Describe, seen[37].Describe);
        }

        [Fact]
        public void MattressStream_StrongMovementForcesAwake()
        {
            var random = new Random(3);
            var blocks = new List<List<SleepData>>();
            for (int i = 0; i < 30; i++)
            {
                // Restless: body movement and shake swing hard within every block.
                var block = Block(random, 70, 16);
                for (int k = 0; k < block.Count; k++)
                {
                    // Even samples carry 3000 movement and shake and odd samples 0, so every block
                    // swings between those values throughout.
                    block[k].BedData.BedBm = k % 2 == 0 ? 3000 : 0;
                    block[k].BedData.BedShake = k % 2 == 0 ? 3000 : 0;
                }
                blocks.Add(block);
            }

            var seen = Run(new SleepAssessment(MattressMode), blocks);

            // 30 blocks fill the 1500-sample window exactly, so index 29 is the first estimate.
            // Where the quiet sleeper gave drowsy (2) there, this stream stays awake (4).
            Assert.Equal(30, seen.Count);
            Assert.Equal(4, seen[29].Stage);
            Assert.Equal("清醒", seen[29].Describe);
        }

        static MattressReportBase Night()
        {
            // 23:30 to 01:30 (720 slots of 10 s, crossing midnight) as the live staging stores it:
            // the first 5 minutes awake (4) while the window fills, then asleep.
            var start = new TimeSpan(23, 30, 0);
            var asleep = new TimeSpan(23, 35, 0);
            var end = new TimeSpan(1, 30, 0);
            // 721 clock times, 10 s apart from 23:30. Taking ticks modulo a day wraps 24:00 to
            // 00:00, so the list reads 23:59:50 and then 00:00:00, as the stored points do.
            var times = Enumerable.Range(0, 721).Select(i => TimeSpan.FromTicks((start + TimeSpan.FromSeconds(10 * i)).Ticks % TimeSpan.TicksPerDay)).ToList();
            // Heart rate steps through 58..62, one step every 60 slots (10 min). Breathing steps
            // through 14..16, one step every 90 slots (15 min).
            var hr = Enumerable.Range(0, 721).Select(i => 58 + (i / 60) % 5).ToList();
            var br = Enumerable.Range(0, 721).Select(i => 14 + (i / 90) % 3).ToList();
            // Stage spans are clock-time pairs in period_json. Point fields are "times;values"
            // strings joined by commas. Warnings are spans with their figures, and the single
            // position entry is the 00:40 turn-over.
            return new MattressReportBase
            {
                start_time = new DateTime(2024, 3, 1, 23, 30, 0),
                end_time = new DateTime(2024, 3, 2, 1, 30, 0),
                period_json = JsonConvert.SerializeObject(new List<StatusData1>
                {
                    new StatusData1 { status = 4, time = new List<TimeSpan> { start, asleep } },
                    new StatusData1 { status = 2, time = new List<TimeSpan> { asleep, end } },
                }),
                cough_json = "[]",
                position_json = JsonConvert.SerializeObject(new List<StatusData2> { new StatusData2 { status = 2, time = new TimeSpan(0, 40, 0) } }),
                move_points = "[]",
                breath_warn = JsonConvert.SerializeObject(new List<StatusData1> { new StatusData1 { status = 1, time = new List<TimeSpan> { new TimeSpan(0, 10, 0), new TimeSpan(0, 10, 40) } } }),
                heart_warn = JsonConvert.SerializeObject(new List<HeartWarnStatusData>
                {
                    // Lies within a minute of the turn-over at 00:40, so Stop drops it.
                    new HeartWarnStatusData { status = 1, hrAvg = 105, hrMax = 110, hrMin = 101, hrTimes = 3, time = new List<TimeSpan> { new TimeSpan(0, 40, 20), new TimeSpan(0, 40, 50) } },
                    new HeartWarnStatusData { status = 2, hrAvg = 45, hrMax = 48, hrMin = 42, hrTimes = 2, time = new List<TimeSpan> { new TimeSpan(1, 0, 0), new TimeSpan(1, 0, 30) } },
                }),
                heart_points = string.Join(",", times) + ";" + string.Join(",", hr),
                breath_points = string.Join(",", times) + ";" + string.Join(",", br),
            };
        }

        static List<double> Complexity()
        {
            // One complexity value per 10 s slot: a 90-minute sleep cycle between 15 and 45.
            return Enumerable.Range(0, 720).Select(i => 30 + 15 * Math.Cos(2 * Math.PI * i / 540.0)).ToList();
        }

        /// <summary>
        /// Unrolls the night past midnight: a time before the first span's start gets 24 h added,
        /// so with a 23:30 start, 00:15 is compared as 24:15. A span from 23:35 to 01:30 becomes
        /// 23:35 to 25:30. An end at or before the start, even exactly 23:30, also moves a day on.
        /// int.MinValue comes back when no span holds the time, and no stage assertion accepts it.
        /// </summary>
        static int StageAt(List<StatusData1> periods, TimeSpan time)
        {
            var day = TimeSpan.FromDays(1);
            var t = time < periods[0].time[0] ? time + day : time;
            foreach (var p in periods)
            {
                var a = p.time[0] < periods[0].time[0] ? p.time[0] + day : p.time[0];
                var b = p.time[1] <= periods[0].time[0] ? p.time[1] + day : p.time[1];
                if (t >= a && t < b)
                {
                    return p.status;
                }
            }
            return int.MinValue;
        }

        [Fact]
        public void MattressStream_TurnOverOpenWhenBedEmpties_StagingGoesOnAfterReturn()
        {
            var random = new Random(5);
            var blocks = new List<List<SleepData>>();
            for (int i = 0; i < 3; i++)
            {
                blocks.Add(Block(random, 62, 15));
            }
            // A turn-over still under way when the block ends, then an empty bed.
            blocks.Add(Block(random, 62, 15, shake: 2000));
            blocks.Add(Block(random, 0, 0));
            // Back in bed: each block opens still, then short shakes.
            for (int i = 0; i < 2; i++)
            {
                var block = Block(random, 62, 15);
                for (int k = 0; k < block.Count; k++)
                {
                    // Odd samples shake, so each block opens on a still sample.
                    block[k].BedData.BedShake = k % 2 == 1 ? 3000 : 0;
                }
                blocks.Add(block);
            }

            var seen = Run(new SleepAssessment(MattressMode), blocks);

            // Seven blocks are far short of the 30 needed to fill the window. Index 4 is the empty
            // bed, and the two return blocks stay at the seed stage, awake.
            Assert.Equal(7, seen.Count);
            Assert.All(seen, s => Assert.Null(s.Error));
            Assert.Equal(5, seen[4].Stage);
            Assert.All(seen.Skip(5), s => { Assert.Equal(4, s.Stage); Assert.Equal("清醒", s.Describe); });
            // Seven blocks × 10 s = 70 s: model time keeps counting through the empty bed.
            Assert.Equal(TimeSpan.FromSeconds(70), seen[6].ModelTime);
        }

        [Fact]
        public void Stop_RecomputesTheNightReport()
        {
            var report = Night();
            var assessment = new SleepAssessment(MattressMode);
            MattressReportBase result = null;
            assessment.Sleep_Stop_Event += r => result = r;

            // Runs with no Start or AddData: the stored report and the complexity list are Stop's
            // only input, and the result arrives through the event.
            assessment.Stop(report, Complexity());

            Assert.NotNull(result);
            Assert.Equal(report.start_time, result.start_time);
            Assert.Equal(report.end_time, result.end_time);
            var periods = JsonConvert.DeserializeObject<List<StatusData1>>(result.period_json);
            Assert.NotEmpty(periods);
            Assert.Equal(new TimeSpan(23, 30, 0), periods[0].time[0]);
            // Neighbouring spans join end to start and never share a stage, so runs of one stage
            // come back merged.
            for (int i = 1; i < periods.Count; i++)
            {
                Assert.Equal(periods[i - 1].time[1], periods[i].time[0]);
                Assert.NotEqual(periods[i - 1].status, periods[i].status);
            }
            Assert.All(periods, p => Assert.InRange(p.status, -1, 5));
            Assert.Equal(4, periods[0].status);
            // Low complexity (the cycle's trough at 00:15) is deep sleep (0), high (its crest at
            // 01:00) light sleep (3).
            Assert.Equal(0, StageAt(periods, new TimeSpan(0, 15, 0)));
            Assert.Equal(3, StageAt(periods, new TimeSpan(1, 0, 0)));
            // A span's length gets a day added and is taken modulo 86400 s, so a span across
            // midnight still counts positive. For example, 23:35 to 01:30 gives −22:05 + 24 h =
            // 1:55, which is 690 slots. The night holds 720 slots in all.
            var slots = periods.Sum(p => (int)((p.time[1] - p.time[0] + TimeSpan.FromDays(1)).TotalSeconds % 86400) / 10);
            Assert.InRange(slots, 700, 720);
            // One heart and breath point per slot: "times;values".
            var heart = result.heart_points.Split(';');
            Assert.Equal(heart[0].TrimEnd(',').Split(',').Length, heart[1].TrimEnd(',').Split(',').Length);
            Assert.All(heart[1].TrimEnd(',').Split(','), v => Assert.InRange(int.Parse(v), -1, 120));
            var heartWarn = JsonConvert.DeserializeObject<List<HeartWarnStatusData>>(result.heart_warn);
            // The status-1 warning at 00:40:20 is gone, while the status-2 warning is still found
            // by its 01:00 start.
            Assert.DoesNotContain(heartWarn, h => h.status == 1);
            Assert.Contains(heartWarn, h => h.status == 2 && h.time[0] == new TimeSpan(1, 0, 0));
            // The turn-over list passes through unchanged.
            Assert.Equal(report.position_json, result.position_json);
        }

        [Fact]
        public void Stop_EmptyPeriodList_GivesNoStages()
        {
            var report = Night();
            // An empty span list is the only difference from the full night.
            report.period_json = "[]";
            var assessment = new SleepAssessment(MattressMode);
            MattressReportBase result = null;
            assessment.Sleep_Stop_Event += r => result = r;
            // The upload runs every stored night through one assessment.
            assessment.Stop(Night(), Complexity());

            // The full night just before leaves a complete report in the same engine, which this
            // call must not hand out again.
            assessment.Stop(report, Complexity());

            // The event still comes, with an empty report, not the night before's.
            Assert.NotNull(result);
            Assert.Null(result.period_json);
            Assert.Null(result.heart_points);
        }

        [Fact]
        public void Stop_PeriodAcrossMidnight_PointTimesStayWithinTheDay()
        {
            var start = new TimeSpan(23, 50, 0);
            var inBed = new TimeSpan(23, 55, 0);
            var end = new TimeSpan(0, 10, 0);
            // Twenty minutes, 23:50 to 00:10: 121 stored times, 10 s apart, set against 120
            // complexity values.
            var times = Enumerable.Range(0, 121).Select(i => TimeSpan.FromTicks((start + TimeSpan.FromSeconds(10 * i)).Ticks % TimeSpan.TicksPerDay)).ToList();
            var report = new MattressReportBase
            {
                start_time = new DateTime(2024, 3, 1, 23, 50, 0),
                end_time = new DateTime(2024, 3, 2, 0, 10, 0),
                period_json = JsonConvert.SerializeObject(new List<StatusData1>
                {
                    new StatusData1 { status = 4, time = new List<TimeSpan> { start, inBed } },
                    new StatusData1 { status = 5, time = new List<TimeSpan> { inBed, end } },
                }),
                cough_json = "[]",
                position_json = "[]",
                move_points = "[]",
                breath_warn = "[]",
                heart_warn = "[]",
                heart_points = string.Join(",", times) + ";" + string.Join(",", times.Select(_ => 60)),
                breath_points = string.Join(",", times) + ";" + string.Join(",", times.Select(_ => 15)),
            };
            var assessment = new SleepAssessment(MattressMode);
            MattressReportBase result = null;
            assessment.Sleep_Stop_Event += r => result = r;

            assessment.Stop(report, Enumerable.Repeat(30.0, 120).ToList());

            var heartTimes = result.heart_points.Split(';')[0].Split(',');
            // One time per slot, 120 of them, though 121 were stored.
            Assert.Equal(120, heartTimes.Length);
            // Slot 59 is 23:50 + 590 s = 23:59:50. Slot 60, 600 s on, is written 00:00:00 rather
            // than as a time past a full day.
            Assert.Equal("23:59:50", heartTimes[59]);
            Assert.Equal("00:00:00", heartTimes[60]);
        }
    }
}
