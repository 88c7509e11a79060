// Stand-in for the Xamarin.Essentials package (not the package itself): the app's package name is the
// Android context's; no APK manifest is here, so the version and build come from SIS_APP_VERSION and
// SIS_APP_BUILD, else "1.0" and "1".
using System;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => global::Android.App.Application.Context.PackageName;

        public static string VersionString => Env("SIS_APP_VERSION", "1.0");

        public static string BuildString => Env("SIS_APP_BUILD", "1");

        static string Env(string name, string defaultValue)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
