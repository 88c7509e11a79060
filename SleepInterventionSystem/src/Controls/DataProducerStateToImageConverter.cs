/*
 * Turns a DataProducerState into an icon file name so a binding can show whether the data producer
 * is ready or disconnected.
 */
using System;
using System.Globalization;
using SelreLix.Core.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    public class DataProducerStateToImageConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires a DataProducerState value; NetworkError, NotConnected and Unknown
            // all share the disconnected icon, Ready gets the vector icon, anything else yields
            // null.
            switch ((DataProducerState)value)
            {
                case DataProducerState.NetworkError:
                    return "AutoSleepSettings_Icon_Disconnected.png";
                case DataProducerState.NotConnected:
                    return "AutoSleepSettings_Icon_Disconnected.png";
                case DataProducerState.Ready:
                    return "AutoSleepSettings_Icon_Vector.png";
                case DataProducerState.Unknown:
                    return "AutoSleepSettings_Icon_Disconnected.png";
                default:return null;
            }

        }

        /// <summary>
        /// Converting back is not supported, so bindings using this converter work from source to
        /// target only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
