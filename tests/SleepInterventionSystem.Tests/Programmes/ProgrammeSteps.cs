using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Programmes
{
    /// <summary>The steps the programme tests share: the way to the manual panel, its buttons, what plays.</summary>
    internal static class ProgrammeSteps
    {
        /// <summary>
        /// The home tile "智能助眠" opens InterventionPage; the programme type is then chosen as a push or a banner
        /// naming it does (Settings.SleepType), and the page shows ManualSleepControl with its four buttons.
        /// </summary>
        public static ManualSleepControl OpenManualPanel(Host host, SleepType type)
        {
            host.WaitFor<HomePage>();
            var home = host.ViewModel<HomePageViewModel>();
            host.Run(home.AutoSleepCommand, "ZNZM", () => host.CurrentPage is InterventionPage);
            var page = (InterventionPage)host.CurrentPage;
            Settings.Instance.SleepType = type;
            var control = page.FindByName<ManualSleepControl>("ManualSleepControl");
            Assert.True(host.RunUntil(() => InterventionPage.SleepControl == control && control.IsVisible, AppDriver.Timeout), "the manual panel is not shown");
            Assert.Equal(4, Buttons(control).Length);
            return control;
        }

        public static AnimationImageButton[] Buttons(ManualSleepControl control) =>
            control.FindByName<StackLayout>("ButtonContainer").Children.OfType<AnimationImageButton>().ToArray();

        /// <summary>The programme button of <paramref name="mode"/>.</summary>
        public static AnimationImageButton Button(ManualSleepControl control, AudioPlanMode mode) =>
            Buttons(control).Single(b => (AudioPlanMode)b.CommandParameter == mode);

        /// <summary>The phone cannot store the audio: a file stands where the audio folder goes.</summary>
        public static void BlockAudioCache()
        {
            Directory.CreateDirectory(Xamarin.Essentials.FileSystem.CacheDirectory);
            File.WriteAllText(Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "audio"), "");
        }

        /// <summary>The players of the device (the Android stand-in's) that play a file of this run's cache.</summary>
        public static string[] Playing() =>
            Android.Media.MediaPlayer.Live.Where(p => p.IsPlaying && p.DataSource != null && p.DataSource.StartsWith(Android.Runtime.StandInSystem.DataRoot))
                .Select(p => Path.GetFileName(p.DataSource)).OrderBy(n => n).ToArray();
    }
}
