/*
 * Gives a bound memo as display text; null and non-string values become an empty string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    public class MemoToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value as string ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; converting back throws.
            throw new NotImplementedException();
        }
    }
}
