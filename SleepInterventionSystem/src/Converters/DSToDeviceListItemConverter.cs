/*
 * Maps a device settings entry to its device-list button image, chosen by device type and by
 * whether an endpoint is bound.
 */
using System;
using System.Globalization;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.Converters
{
    /// <summary>
    /// 设备设置转为设备列表的图片，如 DeviceList_Button_Mattress_Bind
    /// </summary>
    public class DSToDeviceListItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not DeviceSettings gives null, so no image is shown.
            if (!(value is DeviceSettings deviceSettings))
                return null;
            // For example, a Mattress entry with a non-null EndPoint gives
            // DeviceList_Button_Mattress_Bind, and with a null EndPoint gives
            // DeviceList_Button_Mattress_UnBind.
            return ImageSource.FromFile($"DeviceList_Button_{deviceSettings.DeviceType}_{(deviceSettings.EndPoint != null ? "Bind" : "UnBind")}");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
