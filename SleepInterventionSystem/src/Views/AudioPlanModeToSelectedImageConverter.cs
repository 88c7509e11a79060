/*
 * Binding converter that turns an AudioPlanMode into the image file named after the enum member
 * with a _Pressed suffix.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Enums;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    /// <summary>
    /// 任务模式按钮的选中状态图片，如 ManualSleepControl_Button_YJSM_Pressed
    /// </summary>
    public class AudioPlanModeToSelectedImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any value that is not an AudioPlanMode gives no image.
            if (!(value is AudioPlanMode audioPlanMode))
                return null;
            // The file name uses the member name, so every mode needs a matching _Pressed image.
            return ImageSource.FromFile($"ManualSleepControl_Button_{audioPlanMode}_Pressed");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
