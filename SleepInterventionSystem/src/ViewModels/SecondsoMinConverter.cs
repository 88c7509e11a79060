/*
 * Binding converter that returns the seconds within the current minute of an int second count,
 * zero-padded: 59 gives "59" and 60 gives "00"; ConvertBack always returns 0.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace SleepInterventionSystem.ViewModels
{
   public class SecondsoMinConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var seconds = (int)value;
            //计算秒数
            TimeSpan ts = TimeSpan.FromSeconds(seconds);
            string s = ts.Seconds.ToString("00") ?? "";
            return s;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }

    }
}
