// Stand-in for the Xamarin.Essentials package (not the package itself): Preferences kept in the file
// "preferences.json" in the app data folder.
using System;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        const string FileName = "preferences.json";

        public static string Get(string key, string defaultValue) => AppData.Get(FileName, key) ?? defaultValue;

        public static bool Get(string key, bool defaultValue) =>
            bool.TryParse(AppData.Get(FileName, key), out var value) ? value : defaultValue;

        public static void Set(string key, string value) => AppData.Set(FileName, key, value);

        public static void Set(string key, bool value) => AppData.Set(FileName, key, value.ToString());
    }
}
