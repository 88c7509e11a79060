/*
 * Application class that sets up crash reporting and JPush before the base application starts. The
 * constructor subscribes to "CatchException" messages, so any Exception sent under that name from
 * shared code is converted to a Java Throwable and passed to the Bugly agent. OnCreate initializes
 * Bugly, then JPush, then the base class, then the current-activity plugin, and finally gives
 * WebView a separate data directory in secondary processes.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using SelreLix.Notification.JPush.Droid;
using Plugin.CurrentActivity;
using System;
using Xamarin.Forms;

namespace SleepInterventionSystem.Droid
{
    [Application]
    public class MyMainApplication : SelreLix.Droid.MainApplication
    {
        public const string APP_ID = "YOUR_BUGLY_APP_ID";
        private static string PROCESS = "com.hc.sleepintervention";
        public MyMainApplication(IntPtr handle, JniHandleOwnership transer)
  : base(handle, transer)
        {
            // The subscription lives as long as the application object, so exceptions reported
            // from any page reach the crash agent.
            MessagingCenter.Subscribe<object, Exception>(this, "CatchException", (sender, e) =>
            {
                Com.Chteam.Agent.BuglyAgentHelper.PostCatchedException(Java.Lang.Throwable.FromException(e));
            });
        }
        public override void OnCreate()
        {

            // Bugly and JPush are initialized before base.OnCreate, so crashes and push setup are
            // covered during base initialization.
            Com.Chteam.Agent.BuglyAgentHelper.Init(ApplicationContext, APP_ID, false);
            CN.Jpush.Android.Api.JPushInterface.SetDebugMode(true);
            //初始化极光
            SelreLix.Notification.JPush.Droid.NotificationService.Instance.Initialize(this);
            base.OnCreate();
            CrossCurrentActivity.Current.Init(this);
            InitWebView();
        }
        /// <summary>
        /// On Android 9 (API 28) and above, processes may not share one WebView data directory. Any
        /// process whose name differs from PROCESS, such as the ":pushcore" process of
        /// MyCommonService, therefore gets its own suffix: "com.hc.sleepintervention:pushcore"
        /// becomes "com.hc.sleepintervention:pushcorehc".
        /// </summary>
        private void InitWebView()
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
            {
                String processName = Android.App.Application.ProcessName;
                if (PROCESS != processName)
                {//判断不等于默认进程名称  
                    Android.Webkit.WebView.SetDataDirectorySuffix(processName + "hc");
                }
            }
        }
        private static string GetProcessName(int pid)
        {
            Java.IO.BufferedReader reader = null;
            try
            {
                reader = new Java.IO.BufferedReader(new Java.IO.FileReader("/proc/" + pid + "/cmdline"));
                string processName = reader.ReadLine();
                if (!(Android.Text.TextUtils.IsEmpty(processName)))
                {
                    processName = processName.Trim();
                }
                return processName;
            }
            catch (Java.Lang.Throwable throwable)
            {
                throwable.PrintStackTrace();
            }
            finally
            {
                try
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                catch (Java.IO.IOException exception)
                {
                    exception.PrintStackTrace();
                }
            }
            return null;
        }
        protected void SetupLeakCanary()
        {
            if (Square.LeakCanary.LeakCanaryXamarin.IsInAnalyzerProcess(this))
            {
                return;
            }
            this.refWatcher = Square.LeakCanary.LeakCanaryXamarin.Install(this);
        }
        private Square.LeakCanary.RefWatcher refWatcher;
    }
}
