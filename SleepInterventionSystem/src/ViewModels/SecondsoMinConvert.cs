/*
 * Binding converter that shows only the seconds part of an int count of seconds as two digits, so
 * 125 gives "05"; converting back always gives 0.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace SleepInterventionSystem.ViewModels
{
    public class SecondsoMinConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var seconds = (int)value;
            //计算秒数
            TimeSpan ts = TimeSpan.FromSeconds(seconds);
            string s = ts.Seconds.ToString("00")??"";
            return s;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 0;
        }
    }
}
