/*
 * Describes membership. With no validity date it shows the ordinary-member label; otherwise it
 * shows "valid until" with the date.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 会员有效期显示
    /// </summary>
    public class ValidDateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values count as no date, and the date text is shown as given, without
            // reformatting.
            var validDate = value as string;
            if (string.IsNullOrEmpty(validDate))
                return "普通会员";
            return $"有效期至 {validDate}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
