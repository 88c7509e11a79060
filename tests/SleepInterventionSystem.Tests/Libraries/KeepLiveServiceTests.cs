using System;
using System.IO;
using Com.Velbeza.Pelmedex.Keeplive01;
using KeepLiveBinding.Services;
using SelreLix.Core.Services;
using Xunit;

namespace SleepInterventionSystem.Tests.Libraries
{
    /// <summary>
    /// 018's KeepLiveService_Droid made as 025's AndroidInitializer registers it, started and stopped through
    /// IKeepLiveService as the night sessions do; it reaches the keep-alive SDK (KeepLive).
    /// </summary>
    [Collection("App")]
    public class KeepLiveServiceTests
    {
        sealed class Listener : Java.Lang.Object, Com.Velbeza.Pelmedex.Keeplive01.Config.IKeepLiveService
        {
            public int Working, Stopped;
            public void OnWorking() { Working++; }
            public void OnStop() { Stopped++; }
        }

        [Fact]
        public void SessionStartsAndStopsTheKeepAliveWork()
        {
            var listener = new Listener();
            IKeepLiveService service = new KeepLiveService_Droid
            {
                Application = new Android.App.Application(), Title = "e睡眠", Content = "运行中", Icon = 1,
                InnerKeepLiveService = listener
            };
            var output = new StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                service.Start();
            }
            finally
            {
                Console.SetOut(stdout);
            }

            Assert.True(KeepLive.IsWorking);
            Assert.Equal(KeepLive.RunMode.Rogue, KeepLive.CurrentRunMode);
            Assert.True(KeepLive.SilenceMusic);
            Assert.Contains("e睡眠 运行中", output.ToString());
            Assert.Equal(1, listener.Working);

            service.Stop();

            Assert.False(KeepLive.IsWorking);
            Assert.Equal(1, listener.Stopped);
        }
    }
}
