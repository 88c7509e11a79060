/*
 * A second Xamarin.Forms view with the same six bindable properties, defaults and
 * GetValue/SetValue wrappers as NumberPickerPage, and no behavior of its own. Each field here
 * passes typeof(NumberPickerPage), not this class, as the declaring type to
 * BindableProperty.Create.
 */
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    public class NumberPickerPageMM : View
    {
        /// <summary>
        /// Like the other color field, this is registered by the property name from nameof and not
        /// by the field's own name.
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
        /// The double literal 30.0 matches the registered double type, which
        /// BindableProperty.Create checks for the default value.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(NumberPickerPage), 30.0);
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// The range defaults to 10 through 30. MinIndex and MaxIndex change independently, with no
        /// ordering kept between them.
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
        /// CurrentItem stays null until it is set, so consumers must handle a null string.
        /// </summary>
        public static readonly BindableProperty CurrentItemProperty = BindableProperty.Create(nameof(CurrentItem), typeof(string), typeof(NumberPickerPage), null);
        public string CurrentItem
        {
            get { return (string)GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

    }
}
