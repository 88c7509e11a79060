/*
 * Switches the app between a light and a dark resource dictionary at run time and keeps the chosen
 * name in Settings, so Initialize can restore it on the next start. Initialize and ChangeTheme
 * both need Application.Current to exist, because LoadTheme edits its merged dictionaries.
 * ChangeTheme saves the name, swaps the dictionary and then raises ThemeChanged with a null
 * sender.
 */
using System;
using System.Linq;
using SleepInterventionSystem.Themes;
using Xamarin.Forms;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 主题切换：把 Themes/LightTheme 或 Themes/DarkTheme 放进应用资源，主题名保存在 Settings.CurrentTheme
    /// </summary>
    public static class ThemeHelper
    {
        public static event EventHandler ThemeChanged;

        /// <summary>
        /// "Light" 或 "Dark"
        /// </summary>
        public static string CurrentTheme { get; private set; }

        /// <summary>
        /// 读取上次保存的主题并载入
        /// </summary>
        public static void Initialize()
        {
            CurrentTheme = Settings.Instance.CurrentTheme;
            LoadTheme(CurrentTheme);
        }

        public static void ChangeTheme(string theme)
        {
            // A case-insensitive match does nothing, so asking for "dark" while "Dark" is loaded
            // neither reloads nor raises the event.
            if (string.Equals(CurrentTheme, theme, StringComparison.OrdinalIgnoreCase))
                return;
            CurrentTheme = theme;
            Settings.Instance.CurrentTheme = theme;
            LoadTheme(theme);
            ThemeChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// The dictionary merged by the last load, kept so the next load can take out exactly that
        /// one.
        /// </summary>
        private static ResourceDictionary themeResources;

        private static void LoadTheme(string theme)
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
            // On the first load the field is still null; on later loads this drops the previous
            // theme so only the newest stays merged.
            mergedDictionaries.Remove(themeResources);
            // Only "Dark", in any letter case, selects DarkTheme; any other string, including
            // null, falls back to LightTheme.
            ResourceDictionary source = string.Equals(theme, "Dark", StringComparison.OrdinalIgnoreCase) ? new DarkTheme() : (ResourceDictionary)new LightTheme();
            // 主题经 Source 并入 BaseTheme：Xamarin.Forms 的 Count 连它一起算而复制时不含，整本并入时通知里多出空键，
            // 自带资源的元素（UserPage、EditableTableItem）因此出错；所以只把主题自己的条目放进一本新字典再并入
            themeResources = new ResourceDictionary();
            foreach (var item in source)
                themeResources.Add(item.Key, item.Value);
            mergedDictionaries.Add(themeResources);
        }
    }
}
