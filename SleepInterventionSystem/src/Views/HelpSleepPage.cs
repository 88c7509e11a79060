/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout and hands refresh requests and
 * touch events straight on to fg.
 */
using System.Diagnostics;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Effects;
using SleepInterventionSystem.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Switch = Xamarin.Forms.Switch;

namespace SleepInterventionSystem.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HelpSleepPage : ContentPage
	{

		public HelpSleepPage()
		{
			InitializeComponent();
		}

		public void refresh()
		{
			// Refreshing only calls fg's OnDestroy; the page keeps no state of its own.
			fg.OnDestroy();
		}
		
		private void OnTouchEffectAction(object sender, TouchActionEventArgs args)
		{
			fg.OnTouchEffectAction(sender, args);
		}
		
	}
}
