/*
 * Formats a fee as a yuan-prefixed string with at most two decimals; null shows nothing, and
 * converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 价格显示为 "￥12.5"
    /// </summary>
    public class OrgFeeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            // Numeric types and numeric strings are accepted, so 12.50 gives "￥12.5" and 3 gives
            // "￥3". Non-numeric input throws.
            return $"￥{System.Convert.ToDouble(value):0.##}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
