/*
 * Serves as the launcher entry and forwards straight to MainActivity, while NoHistory keeps this
 * activity off the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace SleepInterventionSystem.Droid
{
    /// <summary>
    /// 启动入口：打开MainActivity后关闭自身
    /// </summary>
    [Activity(Label = "e睡眠", Icon = "@drawable/ic_launcher", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(this, typeof(MainActivity)));
            // Finishing right after the start call means Back from MainActivity does not return to
            // this activity.
            Finish();
        }
    }
}
