using System;
using System.Collections.Generic;
using System.Linq;
using SelreLix.MindBody.CES.ViewModel;
using SelreLix.MindBody.Core;
using SelreLix.MindBody.HRV.Model;
using Xunit;

namespace SleepInterventionSystem.Tests.Sleep
{
    /// <summary>
    /// CES bio-feedback: heart beats go through the HRV view model into FeedbackProcessor, which
    /// moves CESModel.Score by its range tables.
    /// </summary>
    public class CESViewModelTests
    {
        /// <summary>
        /// Beat intervals (ms) of a calm heart at 60 bpm: slow (0.1 Hz) and breathing (0.25 Hz)
        /// waves of equal size, so LF/HF is about 1 and the rate barely changes between readings.
        /// </summary>
        static IEnumerable<int> CalmBeats(TimeSpan length)
        {
            double t = 0;
            while (t < length.TotalSeconds)
            {
                var interval = 1000 + 40 * Math.Sin(2 * Math.PI * 0.1 * t) + 40 * Math.Sin(2 * Math.PI * 0.25 * t);
                t += interval / 1000;
                yield return (int)Math.Round(interval);
            }
        }

        /// <summary>
        /// An agitated heart: the rate jumps between 60 and 80 bpm every 10 beats.
        /// </summary>
        static IEnumerable<int> AgitatedBeats(int count)
        {
            return Enumerable.Range(0, count).Select(i => (i / 10) % 2 == 0 ? 750 : 1000);
        }

        [Fact]
        public void HeartData_CalmRaisesScore_AgitatedLowersIt()
        {
            var viewModel = new CESViewModel(new DefaultProcessController(1000), false);
            var scores = new List<double>();
            viewModel.HRVViewModel.HeartRateDataUpdated += (s, e) => scores.Add(viewModel.Model.Score);
            viewModel.Start();

            foreach (var interval in CalmBeats(TimeSpan.FromMinutes(5)))
            {
                Assert.True(viewModel.AddData(new HeartBeatData { Interval = interval }));
            }
            // The first two minutes only set the baseline: no score yet.
            Assert.True(viewModel.HRVViewModel.ReplyProcess.HasBaseValue);
            Assert.All(scores.Take(11), s => Assert.Equal(0, s));
            var calm = viewModel.Model.Score;
            // Three calm minutes, a reading every 10 beats; its heart-rate and HRV updates each add
            // +1 or +2.
            Assert.InRange(calm, 30, 80);

            foreach (var interval in AgitatedBeats(200))
            {
                viewModel.AddData(new HeartBeatData { Interval = interval });
            }
            Assert.True(viewModel.Model.Score < calm - 10, $"{calm} -> {viewModel.Model.Score}");
            Assert.True(viewModel.Model.Score >= 0);
        }

        [Fact]
        public void HeartData_NotStartedOrArtefact_IsRefused()
        {
            var viewModel = new CESViewModel(new DefaultProcessController(1000), false);
            Assert.False(viewModel.AddData(new HeartBeatData { Interval = 1000 }));
            viewModel.Start();
            // 100 ms would be 600 bpm: dropped as an artefact.
            Assert.False(viewModel.AddData(new HeartBeatData { Interval = 100 }));
            Assert.True(viewModel.AddData(new HeartBeatData { Interval = 1000 }));
        }
    }
}
