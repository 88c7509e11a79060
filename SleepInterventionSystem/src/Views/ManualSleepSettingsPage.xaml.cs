/*
 * Lets the user pick a countdown of hours and minutes for one of three audio plan modes and saves
 * it to the view model's sleep settings. Tapping a mode's row stores that mode in _audioPlanMode
 * and opens the shared time picker preset to the mode's current time. The picker's OK handler
 * checks the chosen duration and writes it to the SleepSettings property for the stored mode, so a
 * tap must come before OK.
 */
using Prism.Mvvm;
using Syncfusion.SfPicker.XForms;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.ViewModels;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System;



namespace SleepInterventionSystem.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManualSleepSettingsPage : ContentPage
    {
        public ManualSleepSettingsPage()
        {
            InitializeComponent();
            TimePicker.Headers = new System.Collections.ObjectModel.ObservableCollection<string>()
            {
                "小时","分钟"
            };
            // Offers hours 0 to 12 and minutes 0 to 59, so a value such as 12:30 can be picked but
            // is refused on OK by the 12-hour limit.
            TimePicker.PopulateDateCollection(0, 12, 0, 59);
            // VM is whatever BindingContext holds after InitializeComponent; the handlers below
            // reach NotifyService and SleepSettings through it.
            VM = (ManualSleepSettingsPageViewModel)BindingContext;
        }

        private void CustomTimePicker_OkButtonClicked(object sender, Syncfusion.SfPicker.XForms.SelectionChangedEventArgs e)
        {
            SfPicker picker = sender as SfPicker;
            if (picker != null && picker.SelectedItem is System.Collections.IList items)
            {
                // Only a two-column selection of hour and minute is handled; any other shape is
                // ignored without a message.
                if (items.Count == 2)
                {
                    // For example, the items "1" and "30" give a TimeSpan of 1 hour 30 minutes and
                    // 0 seconds.
                    var selecedItem = new TimeSpan(int.Parse(items[0].ToString()),int.Parse(items[1].ToString()),0);
                    // A selection of 0 hours 0 minutes shows a message and saves nothing.
                    if (selecedItem == TimeSpan.Zero)
                    {
                        VM.NotifyService.Long("倒计时时间过短");
                        return;
                    }
                    if (selecedItem > TimeSpan.FromHours(12d))
                    {
                        VM.NotifyService.Long("倒计时时间过长");
                        return;
                    }

                    switch (_audioPlanMode)
                    {
                        case AudioPlanMode.YJSM:
                            VM.SleepSettings.YJSMSleepTime = selecedItem;
                            break;
                        case AudioPlanMode.WSXQ:
                            VM.SleepSettings.WSXQSleepTime = selecedItem;
                            break;
                        case AudioPlanMode.QLZM:
                            VM.SleepSettings.QLZMSleepTime = selecedItem;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Holds the mode from the most recent tap, which decides which SleepSettings property the
        /// OK handler writes.
        /// </summary>
        AudioPlanMode _audioPlanMode;
        private void YJSM_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            _audioPlanMode = AudioPlanMode.YJSM;
            TapGestureRecognizer_Tapped(VM.SleepSettings.YJSMSleepTime);
        }

        private void WSXQ_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            _audioPlanMode = AudioPlanMode.WSXQ;
            TapGestureRecognizer_Tapped(VM.SleepSettings.WSXQSleepTime);
        }

        private void QLZM_TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            _audioPlanMode = AudioPlanMode.QLZM;
            TapGestureRecognizer_Tapped(VM.SleepSettings.QLZMSleepTime);
        }

        void TapGestureRecognizer_Tapped(TimeSpan time)
        {
            // Builds a picker only when none exists, with the same columns as the constructor, and
            // subscribes the OK handler so choices reach SleepSettings.
            if (TimePicker == null)
            {
                TimePicker = new CustomTimePicker()
                {
                    Style = Application.Current.Resources["SfPickerStyle"] as Style,
                    IsOpen = false,
                    HeaderText = "选择倒计时时间",
                    Headers = new System.Collections.ObjectModel.ObservableCollection<string>()
                    {
                        "小时","分钟"
                    }
                };
                TimePicker.PopulateDateCollection(0, 12, 0, 59);
                TimePicker.OkButtonClicked += CustomTimePicker_OkButtonClicked;
                Root.Children.Add(TimePicker);
            }
            
            // The picker is closed before SelectedItem is set to the current hours and minutes,
            // then reopened, so it opens showing that value; seconds and whole days of the
            // TimeSpan are not shown.
            TimePicker.IsOpen = false;
            TimePicker.SelectedItem = new string[] {
                time.Hours.ToString(),
                time.Minutes.ToString()
            };

            TimePicker.IsOpen = true;

        }

        public ManualSleepSettingsPageViewModel VM { get; set; }
    }
}
