/*
 * Colors an entry's error indicator. Empty text stays transparent; otherwise the text is checked
 * as an email or a mobile phone number, chosen by EntryType, and text that fails the check gets
 * the error color.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 输入内容校验不通过时显示红色，否则透明
    /// </summary>
    public class ErrorValidationColorConverter : IValueConverter
    {
        public ValidationEntryType EntryType { get; set; } = ValidationEntryType.MobilePhone;

        public int PageVariantParameter { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An Entry passed as the parameter takes precedence over the bound value, so the check
            // uses that entry's current text.
            var text = (parameter as Entry)?.Text ?? value as string;
            if (string.IsNullOrEmpty(text))
                return Color.Transparent;
            // Any EntryType other than Email, including the MobilePhone default, uses the phone
            // check.
            var valid = EntryType == ValidationEntryType.Email ? ValidationHelper.CheckEmail(text) : ValidationHelper.CheckMobilePhone(text);
            return valid ? Color.Transparent : Color.FromHex("#FF4A4A");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
