/*
 * A Xamarin.Forms view whose state is six bindable properties: two colors, a font size, an integer
 * range and a string current item. Each CLR property only forwards to GetValue/SetValue on its
 * static field, so values set from code, styles or bindings all go to the same per-instance store.
 * The class has no drawing or selection logic of its own.
 */
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    public class NumberPickerPage : View
    {
        /// <summary>
        /// The field is registered under the name SelectedColor through nameof, so bindings refer
        /// to SelectedColor and not to the field name.
        /// </summary>
        public static readonly BindableProperty SelectedColorr = BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(NumberPickerPage), null);
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorr); }
            set { SetValue(SelectedColorr, value); }
        }

        public static readonly BindableProperty UnSelected = BindableProperty.Create(nameof(UnSelectedTextColor), typeof(Color), typeof(NumberPickerPage), null);
        public Color UnSelectedTextColor
        {
            get { return (Color)GetValue(UnSelected); }
            set { SetValue(UnSelected, value); }
        }

        /// <summary>
        /// The default is written as 30.0 because BindableProperty.Create checks the default value
        /// against the registered double type, and an int literal would not match it.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(NumberPickerPage), 30.0);
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// MinIndex defaults to 10 and MaxIndex to 30. Each property is set on its own, so nothing
        /// in this class keeps MinIndex at or below MaxIndex.
        /// </summary>
        public static readonly BindableProperty MinIndexProperty = BindableProperty.Create(nameof(MinIndex), typeof(int), typeof(NumberPickerPage), 10);
        public int MinIndex
        {
            get { return (int)GetValue(MinIndexProperty); }
            set { SetValue(MinIndexProperty, value); }
        }

        public static readonly BindableProperty MaxIndexProperty = BindableProperty.Create(nameof(MaxIndex), typeof(int), typeof(NumberPickerPage), 30);
        public int MaxIndex
        {
            get { return (int)GetValue(MaxIndexProperty); }
            set { SetValue(MaxIndexProperty, value); }
        }

        /// <summary>
        /// CurrentItem is a string with a null default. Until it is set, readers get null and not a
        /// value taken from the MinIndex..MaxIndex range.
        /// </summary>
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(nameof(CurrentItem), typeof(string), typeof(NumberPickerPage), null);
        public string CurrentItem
        {
            get { return (string)GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

    }
}
