/*
 * Passes a service tag string through unchanged for display; null and non-string values become an
 * empty string, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 服务标签（如 "限时优惠"）原样显示，没有时为空
    /// </summary>
    public class TagToFeeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as string ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
