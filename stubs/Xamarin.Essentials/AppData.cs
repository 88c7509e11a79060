// Stand-in for the Xamarin.Essentials package (not the package itself): the one place that says where
// the app's data lives here. As on a phone, it is the app's files folder of the Android context (the
// Mono.Android stand-in puts it under its device folder, ANDROID_STANDIN_ROOT or a temp folder), and the
// cache folder beside it. The Plugin.Settings stand-in keeps its file there too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    internal static class AppData
    {
        internal static string Root => global::Android.App.Application.Context.FilesDir.AbsolutePath;

        internal static string Cache => global::Android.App.Application.Context.CacheDir.AbsolutePath;

        static readonly object gate = new object();

        // A small key/value file (JSON object of strings) in the app data folder; read on each call so
        // a changed SIS_APPDATA takes effect at once.
        internal static string Get(string fileName, string key)
        {
            lock (gate)
            {
                return Load(fileName).TryGetValue(key, out var value) ? value : null;
            }
        }

        internal static void Set(string fileName, string key, string value)
        {
            lock (gate)
            {
                var values = Load(fileName);
                if (value == null) values.Remove(key); else values[key] = value;
                File.WriteAllText(Path.Combine(Root, fileName), JsonSerializer.Serialize(values));
            }
        }

        static Dictionary<string, string> Load(string fileName)
        {
            var path = Path.Combine(Root, fileName);
            if (!File.Exists(path)) return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }
    }
}
