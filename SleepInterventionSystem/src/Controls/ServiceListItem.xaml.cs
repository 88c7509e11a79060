/*
 * A reusable Xamarin.Forms view that exposes its border color and width as bindable properties and
 * builds its layout from the paired XAML when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceListItem : ContentView
    {
        /// <summary>
        /// Two-way binding mode lets a value set on the control write back to the bound source; it
        /// defaults to gray.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ServiceListItem), Color.Gray, BindingMode.TwoWay);
        public Color BorderColor 
        { 
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// The width is an int, so fractional widths cannot be set; it defaults to 1.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(int), typeof(ServiceListItem), 1, BindingMode.TwoWay);

        public int BorderWidth
        {
            get => (int)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
        public ServiceListItem()
        {
            // Loads the compiled XAML content; named child elements exist only after this call.
            InitializeComponent();
        }
    }
}
