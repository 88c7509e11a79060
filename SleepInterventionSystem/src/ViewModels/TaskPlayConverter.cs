/*
 * Binding converter that picks a task's play-button image from its DayState.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 任务的播放按钮图标：锁定的任务显示锁，其余显示播放
    /// </summary>
    public class TaskPlayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DayState state))
                return null;
            // For example Completed loads plan_Icon_Play_Completed and NotCompleted
            // plan_Icon_Play_NotCompleted; a value that is not a DayState gives null.
            return ImageSource.FromFile(state == DayState.Lock ? "plan_Icon_Lock" : $"plan_Icon_Play_{state}");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}
