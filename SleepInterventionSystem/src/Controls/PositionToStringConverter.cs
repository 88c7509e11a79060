/*
 * Formats a TimeSpan as zero-padded "mm : ss", or as "HH : mm : ss" once it has whole hours; any
 * other value becomes an empty string, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
	public class PositionToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is TimeSpan)
			{
				TimeSpan timeSpan = (TimeSpan)value;
				// Hours ignores whole days, so 1h 5m 3s gives "01 : 05 : 03" while 5m 3s gives "05
				// : 03".
				if (timeSpan.Hours > 0)
				{
					return $"{timeSpan.Hours.ToString("00")} : {timeSpan.Minutes.ToString("00")} : {timeSpan.Seconds.ToString("00")}";
				}
				else
				{
					return $"{timeSpan.Minutes.ToString("00")} : {timeSpan.Seconds.ToString("00")}";
				}
			}
			return "";
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
