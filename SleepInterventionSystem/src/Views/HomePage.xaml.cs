/*
 * Builds one tappable plan tile per item once the view model reports its plans are loaded. The
 * constructor reads the view model from the binding context that the XAML sets, so
 * InitializeComponent must run first, then subscribes to PlansGot. The handler places each tile in
 * its own column of grid2.
 */
using SelreLix.MindBody.Core;
using Prism.Mvvm;
using SleepInterventionSystem.ViewModels;
using System;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
	public partial class HomePage : ContentPage
	{
		HomePageViewModel _vm;

		public HomePage()
		{
			InitializeComponent();

			// The cast throws if the binding context is another type; if it is null, the
			// subscription below throws.
			_vm = (HomePageViewModel)BindingContext;

			_vm.PlansGot += _vm_PlansGot;
		}

		private void _vm_PlansGot(object sender, EventArgs e)
		{
			for(int i =0; i < _vm.PlanPageItems.Count; i++) {
				var frame = new Frame
				{
					BackgroundColor = Color.Transparent,
					CornerRadius = 15,
					Padding = new Thickness(0),
				};

				var grid = new Grid();

				var img = new FFImageLoading.Forms.CachedImage
				{
					Aspect = Aspect.AspectFill,
					Source = "plan.png"
				};

				var label = new Label
				{
					FontAttributes = FontAttributes.Bold,
					VerticalOptions=LayoutOptions.Center,
					TextColor=Color.FromHex("#ffffff"),
					Margin=new Thickness(11,0,5,0),
					Text = _vm._planPageItems[i].planName
				};

				var tapgesture = new TapGestureRecognizer();
				tapgesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Path = "HomePageCommand" });
				// A tap runs HomePageCommand with this tile's plan item as its parameter.
				tapgesture.CommandParameter = _vm._planPageItems[i];
				grid.GestureRecognizers.Add(tapgesture);

				// The image is added before the label, so the label is drawn on top of it.
				grid.Children.Add(img);
				grid.Children.Add(label);
				frame.Content = grid;

				// Item i goes in column i, e.g. the third plan lands in column 2.
				Grid.SetColumn(frame, i);
				grid2.Children.Add(frame);
			}

		
		}

		private void CarouselView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
		{

		}
	}
}
