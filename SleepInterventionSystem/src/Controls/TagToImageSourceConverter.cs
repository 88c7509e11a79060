/*
 * Turns a tag string into an image loaded from a file with the same name, so the tag text must
 * match a bundled image file.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    /// <summary>
    /// 服务标签转为同名图片，没有标签时无图片
    /// </summary>
    public class TagToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var tag = value as string;
            // Null, empty and non-string values give a null source, leaving the bound image empty.
            if (string.IsNullOrEmpty(tag))
                return null;
            return ImageSource.FromFile(tag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; converting back throws.
            throw new NotImplementedException();
        }
    }
}
