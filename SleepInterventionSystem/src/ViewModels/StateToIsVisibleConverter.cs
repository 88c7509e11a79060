/*
 * Maps ModelState to a visibility flag for the view element named by the converter parameter.
 * "npk" is visible only in Picker, while "cp" and "lbl" are visible only in CountDown. ConvertBack
 * always returns Picker.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 模式converter
    /// </summary>
    public class StateToIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var s = (ModelState)value;
            // A null parameter stays null and matches no case, so it falls through to false.
            var p = parameter == null ? null : parameter.ToString();
            switch (s)
            {
                case ModelState.Picker:
                    switch (p)
                    {
                        case "npk":
                            return true;
                        case "cp":
                            return false;
                        case "lbl":
                            return false;            
                    }
                    break;
                case ModelState.CountDown:
                    switch (p)
                    {
                        case "npk":
                            return false;
                        case "cp":
                            return true;
                        case "lbl":
                           return true;
                           
                    }
                    break;
            }
            // Any other parameter or state also ends here as hidden.
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ModelState.Picker;
        }

    }
}
