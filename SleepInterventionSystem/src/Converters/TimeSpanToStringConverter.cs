/*
 * Formats a TimeSpan with a date-time format string passed as the parameter.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// TimeSpan 按参数格式显示，如 "HH:mm"、"H小时m分钟"
    /// </summary>
    public class TimeSpanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan timeSpan))
                return string.Empty;
            var format = parameter as string;
            // Without a format, TimeSpan's default form is used, for example 01:30:00.
            if (string.IsNullOrEmpty(format))
                return timeSpan.ToString();
            // The span is added to today's midnight so that specifiers such as HH:mm apply; whole
            // days are not shown, so 25 h 30 min formats with HH:mm as 01:30.
            return DateTime.Today.Add(timeSpan).ToString(format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
