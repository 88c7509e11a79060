/*
 * Turns an AudioPlanMode into a bool for a switch-style binding: four listed modes give false and
 * every other mode gives true, while converting back always yields null.
 */
using SleepInterventionSystem.Enums;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    public class AudioPlanModeToSwitchConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mode = (AudioPlanMode)value;
            // Any value not listed, including a numeric value with no named enum member, falls to
            // the default and returns true.
            switch (mode)
            {
                case AudioPlanMode.YJSM:
                case AudioPlanMode.WSXQ:
                case AudioPlanMode.TSXN:
                case AudioPlanMode.QLZM:
                    return false;
                default:
                    return true;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
