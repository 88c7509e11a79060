/*
 * Feeds HRVViewModel made-up signals and checks the figures it derives from them. Feed builds
 * heart-beat intervals from a 0.1 Hz sine and a 0.25 Hz sine on a 1000 ms base, with one fresh
 * model per mix, so LF/HF can be compared across mixes. The breathing test feeds a sawtooth-shaped
 * breathing wave, counts BreathingDataUpdated raises, and then reads the figures of the last
 * breath.
 */
using System;
using System.Collections.Generic;
using SelreLix.MindBody.Core;
using SelreLix.MindBody.HRV.Model;
using SelreLix.MindBody.HRV.ViewModel;
using Xunit;

namespace SleepInterventionSystem.Tests.Sleep
{
    public class HRVViewModelTests
    {
        static HRVViewModel Feed(double lfAmplitude, double hfAmplitude)
        {
            var viewModel = new HRVViewModel(new DefaultProcessController(1000), true, 10);
            viewModel.Start();
            // The clock t moves on by each beat's own length, so the sines are sampled at beat
            // times as a real heart would give them. Three minutes at about 1 s a beat gives
            // roughly 180 intervals, each rounded to whole milliseconds.
            double t = 0;
            while (t < 180)
            {
                var interval = 1000 + lfAmplitude * Math.Sin(2 * Math.PI * 0.1 * t) + hfAmplitude * Math.Sin(2 * Math.PI * 0.25 * t);
                t += interval / 1000;
                viewModel.AddData(new HeartBeatData { Interval = (int)Math.Round(interval) });
            }
            return viewModel;
        }

        [Fact]
        public void HeartBeats_GiveHeartRateSDNNAndLFHF()
        {
            var balanced = Feed(40, 40);
            // Both ranges centre on the 1000 ms base: 60000 ms / 1000 ms = 60 bpm.
            Assert.InRange(balanced.InnerModel.HeartRate, 58, 62);
            Assert.InRange(balanced.InnerModel.HeartRateCycle, 970, 1030);
            // Two sines of 40 ms: SD 40 ms; equal LF and HF power.
            Assert.InRange(balanced.InnerModel.SDNN, 35, 45);
            Assert.InRange(balanced.InnerModel.LFDivideHF, 0.6f, 1.6f);

            // Breathing wave only: HF dominates.
            Assert.InRange(Feed(0, 40).InnerModel.LFDivideHF, 0f, 0.2f);
            // Slow wave only: LF dominates.
            Assert.True(Feed(40, 0).InnerModel.LFDivideHF > 5);
        }

        [Fact]
        public void BreathingWave_GivesAmplitudeInhalationAndIERatio()
        {
            var viewModel = new HRVViewModel(new DefaultProcessController(1000), true, 10);
            var updates = new List<TimeSpan>();
            viewModel.BreathingDataUpdated += (s, e) => updates.Add(e.CurrentTime);
            viewModel.Start();
            // 5 samples/s, 12 breaths a minute: 2 s rising from 10 to 30, 3 s falling back.
            for (int breath = 0; breath < 6; breath++)
            {
                // Ten rising samples at 5 per second take 2 s. Fifteen falling samples take 3 s
                // and end near 11.3, and the next breath restarts at 10.
                for (int i = 0; i < 10; i++) viewModel.AddData(new BreathingData { Value = 10 + 2 * i });
                for (int i = 0; i < 15; i++) viewModel.AddData(new BreathingData { Value = 30 - 20.0 * i / 15 });
            }

            // The first wave has no trough before it and the last no trough after it.
            Assert.Equal(4, updates.Count);
            // Each breath swings from 10 up to 30, so 30 − 10 = 20. Inhalation is 2 s and
            // exhalation 3 s, so IERate = 2 / 3.
            Assert.Equal(20, viewModel.InnerModel.Breathing, 6);
            Assert.Equal(2, viewModel.InnerModel.InhalationTime, 6);
            Assert.Equal(2.0 / 3, viewModel.InnerModel.IERate, 6);
            // The four full breaths are built alike, so they differ by nothing.
            Assert.Equal(0, viewModel.InnerModel.BreathingSDDifferent);
        }
    }
}
