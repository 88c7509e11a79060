/*
 * Turns whether the bound user is non-null into visibility; a parameter of true inverts the
 * result.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 已登录（User 不为空）时显示；参数为 true 时反过来，未登录时显示
    /// </summary>
    public class UserToIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter's text is parsed as a bool; null or unparsable text leaves inverse
            // false.
            bool.TryParse(parameter?.ToString(), out bool inverse);
            // Acts as an exclusive-or: with "True", a signed-in user gives false and no user gives
            // true.
            return (value != null) != inverse;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
