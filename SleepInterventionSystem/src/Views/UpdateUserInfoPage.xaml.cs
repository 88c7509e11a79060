/*
 * Code-behind for a page that edits a user's gender, birth date and address through three pickers.
 * The view model comes from the BindingContext that XAML sets up. When the view model raises
 * Navigated, the pickers are filled from its current values. Tapping a field opens its picker, and
 * each OK handler writes the choice back to the view model.
 */
using Prism.Ioc;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.ViewModels;
using Syncfusion.SfPicker.XForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace SleepInterventionSystem.Views
{
    public partial class UpdateUserInfoPage : ContentPage
    {
        private UpdateUserInfoPageViewModel _vm;

        public UpdateUserInfoPage()
        {
            InitializeComponent();

            // Requires InitializeComponent to set a BindingContext of this view model type;
            // otherwise _vm is null and the subscription below throws.
            _vm = BindingContext as UpdateUserInfoPageViewModel;

            _vm.Navigated += _vm_Navigated;
        }

        private void _vm_Navigated(object sender, EventArgs e)
        {
            GenderPicker.SelectedItem = _vm.Gender;
            var birth = _vm.Birth;
            // The date picker selects three strings: year, unpadded month and zero-padded day. For
            // example, 5 March 1990 becomes {"1990","3","05"}.
            DatePicker.SelectedItem = new string[] { _vm.Birth.Year.ToString(), _vm.Birth.Month.ToString(), _vm.Birth.Day.ToString("00") };
            AddressPicker.PopulateAddressCollection(_vm.Address);
        }

        private void GenderTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            GenderPicker.IsOpen = true;
        }

        private void GenderPicker_OkButtonClicked(object sender, Syncfusion.SfPicker.XForms.SelectionChangedEventArgs e)
        {
            _vm.Gender = (string)GenderPicker.SelectedItem;
        }

        private void BirthTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            DatePicker.IsOpen = true;
        }

        private void DatePicker_OkButtonClicked(object sender, Syncfusion.SfPicker.XForms.SelectionChangedEventArgs e)
        {
            if (DatePicker.SelectedItem is IList list && list.Count == 3)
            {
                // Reverses the format above, so {"1990","3","05"} becomes 5 March 1990. A
                // selection without exactly three parts leaves Birth unchanged.
                _vm.Birth = new DateTime(int.Parse(list[0].ToString()), int.Parse(list[1].ToString()), int.Parse(list[2].ToString()));
            }
        }

        private void AddressTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            AddressPicker.IsOpen = true;
        }

        private void AddressPicker_OkButtonClicked(object sender, Syncfusion.SfPicker.XForms.SelectionChangedEventArgs e)
        {
            // Only the last selected element is kept as the address. An empty or non-collection
            // selection clears Address instead.
            if (e.NewValue is ObservableCollection<object> collection && collection.Count > 0)
            {
                _vm.Address = collection.Last().ToString();
            }
            else
            {
                _vm.Address = string.Empty;
            }
        }
    }
}
