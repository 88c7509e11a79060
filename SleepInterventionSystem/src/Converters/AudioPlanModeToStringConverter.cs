/*
 * Converts AudioPlanMode values to display text and back for Xamarin.Forms bindings. Convert hands
 * the enum to StringHelper.GetAudioPlanModeString, and ConvertBack maps eight fixed labels back to
 * their enum values.
 */
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    public class AudioPlanModeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed AudioPlanMode; a null or any other type makes the unboxing
            // cast throw.
            return StringHelper.GetAudioPlanModeString((AudioPlanMode)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Matching is exact text comparison, so a label with extra spaces or different
            // characters falls to the default branch; a null value throws on ToString.
            switch (value.ToString())
            {
                case "疲劳恢复":
                    return AudioPlanMode.PLHF;
                case "强力助眠":
                    return AudioPlanMode.QLZM;
                case "提神醒脑":
                    return AudioPlanMode.TSXN;
                case "午睡小憩":
                    return AudioPlanMode.WSXQ;
                case "醒后调整":
                    return AudioPlanMode.XHTZ;
                case "夜间睡眠":
                    return AudioPlanMode.YJSM;
                case "助眠调理":
                    return AudioPlanMode.ZMTL;
                case "状态调整":
                    return AudioPlanMode.ZTTZ;
                // Unrecognised text gives null instead of an enum value.
                default:
                    return null;

            }
        }
    }
}
