/*
 * Picks an entry's border color from its focus state, preferring the TrackingColor and
 * DefaultLineColor application resources over built-in colors.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 输入框获得焦点时的边框颜色：有焦点用主题色，否则用默认线条颜色
    /// </summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var key = value is bool focused && focused ? "TrackingColor" : "DefaultLineColor";
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object color) && color is Color)
                return color;
            // Fallback when there is no current application, the key is missing or the resource is
            // not a Color; the focus test is repeated, so a non-bool value still gets the
            // unfocused color.
            return value is bool b && b ? Color.FromHex("#1C8FBF") : Color.FromHex("#B5B5B6");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
