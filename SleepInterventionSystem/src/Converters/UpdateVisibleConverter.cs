/*
 * Shows the upgrade icon for a device whose installed firmware version differs from the latest
 * known version.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 当前版本与最新版本不同时显示升级图标
    /// </summary>
    public class UpdateVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not DeviceSettings hide the icon.
            if (!(value is DeviceSettings deviceSettings))
                return false;
            // This is plain string inequality, so null and empty strings differ: an empty
            // CurrentVersion with a null LatestVersion still shows the icon.
            return deviceSettings.CurrentVersion != deviceSettings.LatestVersion;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
