/*
 * A content view with no logic of its own; the attributes compile its XAML at build time and keep
 * its members from linker removal.
 */
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobilePhoneEntry : ContentView
    {
        public MobilePhoneEntry()
        {
            // Builds the XAML-declared content; named child elements stay null until this call
            // returns.
            InitializeComponent();
        }
    }
}
