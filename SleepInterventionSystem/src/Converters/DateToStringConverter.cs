/*
 * Formats a DateTime with the format passed as the converter parameter, and parses text back into
 * a date.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    public class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dateTime)
                return dateTime.ToString(parameter as string ?? "yyyy-MM-dd");
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (DateTime.TryParse(value as string, out DateTime dateTime))
                return dateTime;
            // Null or unparsable text becomes DateTime.MinValue instead of failing the binding.
            return DateTime.MinValue;
        }
    }
}
