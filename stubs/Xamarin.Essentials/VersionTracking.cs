// Stand-in for the Xamarin.Essentials package (not the package itself): VersionTracking; Track keeps the
// versions and builds seen in the file "versiontracking.json" in the app data folder.
using System;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        const string FileName = "versiontracking.json";

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;

        public static void Track()
        {
            Add("versions", CurrentVersion);
            Add("builds", CurrentBuild);
        }

        static void Add(string key, string value)
        {
            var seen = (AppData.Get(FileName, key) ?? string.Empty).Split('|', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (seen.Contains(value)) return;
            seen.Add(value);
            AppData.Set(FileName, key, string.Join("|", seen));
        }
    }
}
