/*
 * Maps a bool to an opacity for Xamarin.Forms bindings: true gives 1, anything else gives 0.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// true 为不透明，false 为透明
    /// </summary>
    public class BooleanToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? 1d : 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any positive double reads back as true, so 0.5 gives true; zero, negatives and
            // non-doubles give false.
            return value is double d && d > 0;
        }
    }
}
