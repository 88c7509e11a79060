/*
 * Code-behind for a page of sleep-timer rows, each bound to a SleepTimeMode. Toggling a row's
 * switch passes that row and the new state to the view model. Tapping a row reuses one shared
 * hour/minute picker, created on the first tap, bound to that row. Confirming the picker checks
 * the chosen time and writes it back to the same row.
 */
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Converters;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.ViewModels;
using Syncfusion.SfPicker.XForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SelectionChangedEventArgs = Syncfusion.SfPicker.XForms.SelectionChangedEventArgs;

namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoSleepSettingsPage : ContentPage
    {
        public AutoSleepSettingsPageViewModel VM { get; set; }
        public AutoSleepSettingsPage()
        {
            InitializeComponent();
            // The view model is taken from the BindingContext set up by InitializeComponent, so it
            // must be read after that call.
            VM = (AutoSleepSettingsPageViewModel)BindingContext;
        }

        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
            if (VM is not null)
            {
                // The switch's own BindingContext is the row's SleepTimeMode.
                VM.ChangeAutoSleepTime((SleepTimeMode)(sender as BindableObject).BindingContext, e.Value);
            }
        }

        private void CustomTimePicker_OkButtonClicked(object sender, SelectionChangedEventArgs e)
        {
            if (sender is SfPicker picker)
            {
                if (picker.SelectedItem is System.Collections.IList items)
                {
                    if (items.Count == 2)
                    {
                        if (picker.BindingContext is SleepTimeMode sleep)
                        {
                            // The picker returns hours then minutes as strings, so selecting "1"
                            // and "30" gives 01:30:00 with seconds always zero.
                            TimeSpan timeSpan = new TimeSpan(int.Parse(items[0].ToString()), int.Parse(items[1].ToString()), 0);
                            // Only countdown rows are range-checked; a rejected time shows a
                            // notice and leaves Time unchanged.
                            if (sleep.Type == Enums.SleepTimeType.Countdown && timeSpan == TimeSpan.Zero)
                            {
                                VM.NotifyService.Long("倒计时时间过短");
                                return;
                            }
                            // The limit is inclusive, so 12:00 is accepted but 12:01 is rejected.
                            if (sleep.Type == Enums.SleepTimeType.Countdown && timeSpan > TimeSpan.FromHours(12))
                            {
                                VM.NotifyService.Long("倒计时时间过长");
                                return;
                            }
                            sleep.Time = timeSpan;
                        }
                    }
                }
             
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if ((sender as View).BindingContext is SleepTimeMode sleep)
            {
                if (TimePicker is null)
                {
                    // The picker is built once and added to Root, so later taps only rebind it.
                    TimePicker = new()
                    {
                        Style = Application.Current.Resources["SfPickerStyle"] as Style,
                        IsOpen = false
                    };
                    TimePicker.OkButtonClicked += CustomTimePicker_OkButtonClicked;
                    Root.Children.Add(TimePicker);
                }
                TimePicker.IsOpen = false;
                TimePicker.BindingContext = sleep;
                // The preselection uses the same hour-then-minute string pair that the OK handler
                // parses, for example 1:05 becomes "1" and "5".
                TimePicker.SelectedItem = new string[] { sleep.Time.Hours.ToString(), sleep.Time.Minutes.ToString() };
                TimePicker.HeaderText = sleep.Type == Enums.SleepTimeType.Countdown ? "选择倒计时时间" : "选择定时结束时间";
                TimePicker.Headers = sleep.Type == Enums.SleepTimeType.Countdown ? new ObservableCollection<string>() { "小时", "分钟" } : new ObservableCollection<string>() { "点", "分" };
                TimePicker.IsOpen = true;
            }
        }
    }
}
