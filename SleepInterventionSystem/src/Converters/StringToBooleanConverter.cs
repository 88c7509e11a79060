/*
 * Decides whether to show a validation error for an entry. It binds to the entry's focus state and
 * reads the text from the entry passed as the parameter.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 绑定输入框的 IsFocused，参数为该输入框：失去焦点且内容不合法时为 true（显示错误提示）
    /// </summary>
    public class StringToBooleanConverter : IValueConverter
    {
        public ValidationEntryType EntryType { get; set; } = ValidationEntryType.MobilePhone;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No error is shown while the field has focus, so the message can appear only after
            // the user leaves it.
            if (value is bool isFocused && isFocused)
                return false;
            var text = (parameter as Entry)?.Text;
            // Empty text, or a parameter that is not an Entry, also shows no error.
            if (string.IsNullOrEmpty(text))
                return false;
            // True means the check failed; any type other than Email uses the phone check.
            return EntryType == ValidationEntryType.Email ? !ValidationHelper.CheckEmail(text) : !ValidationHelper.CheckMobilePhone(text);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
