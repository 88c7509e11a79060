// Stand-in for the azhon AppUpdate Android library binding (Com.Azhon.Appupdate; not the library itself):
// keeps the settings it is given; Download writes the update it would show as one line and installs nothing.
using Android.Content;

namespace Com.Azhon.Appupdate.Config
{
    /// <summary>
    /// Setters store a value and return the same object so calls chain; GetInstance ignores its
    /// context and keeps one shared DownloadManager; Download only reports version, description,
    /// URL and forced flag through StandInSystem.Show, where the library shows a dialog and fetches
    /// the APK.
    /// </summary>
    public class UpdateConfiguration : Java.Lang.Object
    {
        public bool JumpInstallPage { get; private set; }
        public bool ForcedUpgrade { get; private set; }
        public bool ShowBgdToast { get; private set; }
        public int DialogImage { get; private set; }
        public int DialogButtonColor { get; private set; }
        public bool ShowNotification { get; private set; }

        public UpdateConfiguration SetJumpInstallPage(bool v) { JumpInstallPage = v; return this; }
        public UpdateConfiguration SetForcedUpgrade(bool v) { ForcedUpgrade = v; return this; }
        public UpdateConfiguration SetShowBgdToast(bool v) { ShowBgdToast = v; return this; }
        public UpdateConfiguration SetDialogImage(int v) { DialogImage = v; return this; }
        public UpdateConfiguration SetDialogButtonColor(int v) { DialogButtonColor = v; return this; }
        public UpdateConfiguration SetShowNotification(bool v) { ShowNotification = v; return this; }
    }
}

namespace Com.Azhon.Appupdate.Manager
{
    public class DownloadManager : Java.Lang.Object
    {
        static DownloadManager instance;

        public static DownloadManager GetInstance(Context context) => instance ??= new DownloadManager();

        public string ApkName { get; private set; }
        public string ApkUrl { get; private set; }
        public int SmallIcon { get; private set; }
        public int ApkVersionCode { get; private set; }
        public string ApkVersionName { get; private set; }
        public string ApkDescription { get; private set; }
        public Config.UpdateConfiguration Configuration { get; private set; }
        public bool ShowNewerToast { get; private set; }

        public DownloadManager SetApkName(string v) { ApkName = v; return this; }
        public DownloadManager SetApkUrl(string v) { ApkUrl = v; return this; }
        public DownloadManager SetSmallIcon(int v) { SmallIcon = v; return this; }
        public DownloadManager SetApkVersionCode(int v) { ApkVersionCode = v; return this; }
        public DownloadManager SetApkVersionName(string v) { ApkVersionName = v; return this; }
        public DownloadManager SetApkDescription(string v) { ApkDescription = v; return this; }
        public DownloadManager SetConfiguration(Config.UpdateConfiguration v) { Configuration = v; return this; }
        public DownloadManager SetShowNewerToast(bool v) { ShowNewerToast = v; return this; }

        public void Download()
        {
            Android.Runtime.StandInSystem.Show("update", ApkVersionName + " " + ApkDescription + " (" + ApkUrl + ")" + (Configuration?.ForcedUpgrade == true ? " forced" : ""));
        }
    }
}
