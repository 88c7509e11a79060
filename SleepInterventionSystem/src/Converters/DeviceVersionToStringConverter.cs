/*
 * Adds the Chinese version label in front of a device version string, and shows nothing when no
 * version is set.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    public class DeviceVersionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values count as a missing version.
            var version = value as string;
            if (string.IsNullOrEmpty(version))
                return string.Empty;
            // For example, "1.2.3" becomes "版本：1.2.3".
            return $"版本：{version}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
