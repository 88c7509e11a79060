/*
 * Binding converter that turns an int count of seconds into "HH:mm:ss" text; converting back
 * always gives 0.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace SleepInterventionSystem.ViewModels
{
   public class SecondsTToMinConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var seconds = (int)value;
            //计算分钟
            var min = TimeSpan.FromSeconds(seconds);
            // Uses only the Hours part, so whole days are dropped: 5400 gives "01:30:00" and 90000
            // gives "01:00:00".
            return min.Hours.ToString("00")   +":"+ min.Minutes.ToString("00")  + ":" + min.Seconds.ToString("00");
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }

    }
}
