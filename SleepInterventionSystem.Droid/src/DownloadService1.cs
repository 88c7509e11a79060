/*
 * Starts an in-app APK update through the Azhon app-update library. It builds a dialog
 * configuration, then passes that configuration with the APK name, URL, version data and
 * description to the library's download manager. The assembly attribute registers the class with
 * the Xamarin.Forms DependencyService, so shared code can resolve IDownloadService1.
 */
using Android.Graphics;
using Com.Azhon.Appupdate.Config;
using SleepInterventionSystem.Droid;

[assembly: Xamarin.Forms.Dependency(typeof(SleepInterventionSystem.Droid.DownloadService1))]

namespace SleepInterventionSystem.Droid
{
    public class DownloadService1 : IDownloadService1
    {
        public void StartDownload(string urlToDownload, string file, int versionCode, string versionName, string description, bool forcedUpdate = false)
        {
            // The update is forced only when forcedUpdate is true.
            UpdateConfiguration configuration = new UpdateConfiguration()
                .SetJumpInstallPage(true)
                .SetForcedUpgrade(forcedUpdate)
                .SetShowBgdToast(true)
                .SetDialogImage(Resource.Drawable.ic_launcher)
                .SetDialogButtonColor((int)Color.ParseColor("#23206F"))
                .SetShowNotification(true);
            // The manager is obtained with MainActivity.Instance as its context. Download is the
            // last call, after every setter has been applied.
            Com.Azhon.Appupdate.Manager.DownloadManager.GetInstance(MainActivity.Instance)
                .SetApkName(file)
                .SetApkUrl(urlToDownload)
                .SetSmallIcon(Resource.Drawable.ic_launcher)
                .SetApkVersionCode(versionCode)
                .SetApkVersionName(versionName)
                .SetApkDescription(description)
                .SetConfiguration(configuration)
                .SetShowNewerToast(false)
                .Download();
        }
    }
}
