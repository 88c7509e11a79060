// Stand-in for the Xam.Plugins.Settings package (not the package itself): CrossSettings.Current keeps the
// values in a file in the app data folder (Xamarin.Essentials FileSystem.AppDataDirectory), "Settings.json",
// or "<fileName>.json" when a file name is given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;
using Xamarin.Essentials;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        int GetValueOrDefault(string key, int defaultValue, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null);

        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool AddOrUpdateValue(string key, int value, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
        bool AddOrUpdateValue(string key, DateTime value, string fileName = null);

        bool Contains(string key, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly ISettings current = new FileSettings();

        public static ISettings Current => current;
    }

    /// <summary>
    /// Every read and write here loads the whole JSON file of string values, and every write
    /// rewrites it. The package keeps its values in the platform's preference store instead, such
    /// as SharedPreferences on Android, where fileName names the preferences file.
    /// </summary>
    class FileSettings : ISettings
    {
        readonly object gate = new object();

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) =>
            Read(key, fileName) ?? defaultValue;

        public int GetValueOrDefault(string key, int defaultValue, string fileName = null) =>
            int.TryParse(Read(key, fileName), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) =>
            bool.TryParse(Read(key, fileName), out var value) ? value : defaultValue;

        public DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null) =>
            DateTime.TryParse(Read(key, fileName), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var value) ? value : defaultValue;

        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Write(key, value, fileName);

        public bool AddOrUpdateValue(string key, int value, string fileName = null) =>
            Write(key, value.ToString(CultureInfo.InvariantCulture), fileName);

        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Write(key, value.ToString(), fileName);

        public bool AddOrUpdateValue(string key, DateTime value, string fileName = null) =>
            Write(key, value.ToString("o", CultureInfo.InvariantCulture), fileName);

        public bool Contains(string key, string fileName = null) => Read(key, fileName) != null;

        string Read(string key, string fileName)
        {
            lock (gate)
            {
                return Load(fileName).TryGetValue(key, out var value) ? value : null;
            }
        }

        bool Write(string key, string value, string fileName)
        {
            lock (gate)
            {
                var values = Load(fileName);
                // A null string leaves the key unset, so reads give their default.
                if (value == null) values.Remove(key); else values[key] = value;
                File.WriteAllText(PathOf(fileName), JsonSerializer.Serialize(values));
                return true;
            }
        }

        static Dictionary<string, string> Load(string fileName)
        {
            var path = PathOf(fileName);
            if (!File.Exists(path)) return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
        }

        static string PathOf(string fileName) =>
            Path.Combine(FileSystem.AppDataDirectory, (string.IsNullOrEmpty(fileName) ? "Settings" : fileName) + ".json");
    }
}
