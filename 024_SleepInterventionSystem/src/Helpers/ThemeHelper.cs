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
            if (string.Equals(CurrentTheme, theme, StringComparison.OrdinalIgnoreCase))
                return;
            CurrentTheme = theme;
            Settings.Instance.CurrentTheme = theme;
            LoadTheme(theme);
            ThemeChanged?.Invoke(null, EventArgs.Empty);
        }

        private static void LoadTheme(string theme)
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
            foreach (var old in mergedDictionaries.Where(d => d is LightTheme || d is DarkTheme).ToList())
            {
                mergedDictionaries.Remove(old);
            }
            if (string.Equals(theme, "Dark", StringComparison.OrdinalIgnoreCase))
                mergedDictionaries.Add(new DarkTheme());
            else
                mergedDictionaries.Add(new LightTheme());
        }
    }
}
