/*
 * Binding converter that turns an AudioPlanMode into the image file named after the enum member
 * with a _Normal suffix.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Enums;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    /// <summary>
    /// 任务模式按钮的普通状态图片，如 ManualSleepControl_Button_YJSM_Normal
    /// </summary>
    public class AudioPlanModeToNormalImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any value that is not an AudioPlanMode gives no image.
            if (!(value is AudioPlanMode audioPlanMode))
                return null;
            // The file name uses the member name, so renaming an enum member also needs the image
            // renamed.
            return ImageSource.FromFile($"ManualSleepControl_Button_{audioPlanMode}_Normal");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
