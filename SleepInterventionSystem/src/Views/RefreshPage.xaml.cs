/*
 * Xamarin.Forms page that passes both its public refresh call and its touch-effect events straight
 * to fg, with no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefreshPage : ContentPage
	{
		public RefreshPage ()
		{
			InitializeComponent ();
		}

        public void refresh()
        {
            fg.OnDestroy();
        }

        private void OnTouchEffectAction(object sender, Effects.TouchActionEventArgs args)
        {
            fg.OnTouchEffectAction(sender, args);
        }

    }
}
