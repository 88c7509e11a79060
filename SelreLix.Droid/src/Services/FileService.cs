/*
 * Gives shared code, through the dependency service, the path of the app-specific external files
 * directory, or an empty string when that directory is unavailable.
 */
using SelreLix.Core.Services;

using Android.OS;

using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SelreLix.Droid.Services.FileService))]

namespace SelreLix.Droid.Services
{
    public class FileService : IFileService
    {
        #region IFileService 멤버
        public string PublicAppDataDirectory
        {
            get
            {
                return Platform.CurrentActivity.GetExternalFilesDir("")?.AbsolutePath ?? "";
            }
        }

        #endregion
    }
}
