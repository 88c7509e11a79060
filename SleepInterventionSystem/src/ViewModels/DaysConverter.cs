/*
 * Binding converter that turns a DayState into an image loaded from a file named after the enum
 * member.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 计划中每一天的状态图标
    /// </summary>
    public class DaysConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a DayState, including null, gives no image.
            if (!(value is DayState state))
                return null;
            // For example, DayState.Completed loads plan_Icon_Day_Completed.
            return ImageSource.FromFile($"plan_Icon_Day_{state}");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
