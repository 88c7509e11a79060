using System;
using System.IO;
using Android.Runtime;

namespace SleepInterventionSystem.Tests.Droid
{
    /// <summary>Does the phone's part for these tests: a fresh storage folder, an activity on top, Forms.Init.</summary>
    static class DroidStart
    {
        sealed class TestActivity : Android.App.Activity { }

        public static Android.App.Activity Start()
        {
            StandInSystem.DataRoot = Path.Combine(Path.GetTempPath(), "droid-tests-" + Guid.NewGuid().ToString("N"));
            var activity = new TestActivity();
            StandInSystem.CurrentActivity = activity;
            Xamarin.Essentials.Platform.Init(activity, null);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(activity, null);
            Xamarin.Forms.Forms.Init(activity, null);
            return activity;
        }
    }
}
