/*
 * Builds a three-column year, month and day picker on SfPicker and keeps the day column matched to
 * the chosen month. The constructor nests the Year, Month and Day collections in Date at indices
 * 0, 1 and 2, which UpdateDays relies on. Each selection change goes to UpdateDays, which rebuilds
 * the day column when the year or month changes.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;
using SelectionChangedEventArgs = Syncfusion.SfPicker.XForms.SelectionChangedEventArgs;

namespace SleepInterventionSystem.Controls
{
    public class CustomDatePicker : SfPicker
    {
        /// <summary>
        /// Outer items source holding the three column collections; UpdateDays swaps the entry at
        /// index 2.
        /// </summary>
        public ObservableCollection<object> Date { get; set; }
        internal ObservableCollection<object> Day { get; set; }
        internal ObservableCollection<object> Month { get; set; }
        internal ObservableCollection<object> Year { get; set; }
        public ObservableCollection<string> Headers { get; set; }

        public CustomDatePicker()
        {
            Date = new ObservableCollection<object>();
            Day = new ObservableCollection<object>();
            Month = new ObservableCollection<object>();
            Year = new ObservableCollection<object>();
            PopulateDateCollection();
            ItemsSource = Date;
            SelectionChanged += CustomDatePicker_SelectionChanged;
            // Labels follow the column order in Date: year, month, day.
            Headers = new ObservableCollection<string>()
            {
                "年","月","日",
            };

            HeaderText = "选择日期";
            ColumnHeaderText = Headers;

            ShowFooter = true;
            ShowHeader = true;
            ShowColumnHeader = true;
            // Sets the library-wide resource manager to a resource set in the application's
            // assembly; Application.Current must exist when the control is built.
            Syncfusion.SfPicker.XForms.PickerResourceManager.Manager = new System.Resources.ResourceManager("SleepInterventionSystem.Resources.Syncfusion.SfPicker.XForms", Xamarin.Forms.Application.Current.GetType().Assembly);
        }

        private void PopulateDateCollection()
        {
            //Populate Months
            for (int month = 1; month < 13; month++)
            {
                // UpdateDays parses the year and month text back with int.Parse, so these entries
                // must stay numeric.
                this.Month.Add(month.ToString());
            }

            //Populate years
            for (int year = 1900; year < 2050; year++)
            {
                // Covers 1900 through 2049, 150 entries.
                this.Year.Add(year.ToString());
            }

            //Populate Days
            for (int day = 1; day <= DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); day++)
            {
                // The initial day count follows the device clock's current month, e.g. "01" to
                // "29" in February 2024.
                if (day < 10)
                {
                    this.Day.Add("0" + day.ToString());
                }
                else
                {
                    this.Day.Add(day.ToString());
                }
            }

            Date.Add(Year);
            Date.Add(Month);
            Date.Add(Day);
        }

        private void CustomDatePicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDays(this.Date, e);
        }

        public void UpdateDays(ObservableCollection<object> Date, SelectionChangedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Date.Count == 3)
                {
                    // Set only when old and new selections both have three items and the year
                    // (index 0) or month (index 1) differs; a day-only change does nothing.
                    bool IsItemChanged = false;
                    var oldValueCollection = e.OldValue as ObservableCollection<object>;
                    if (oldValueCollection != null && oldValueCollection.Count == 3)
                    {
                        var newValueCollection = e.NewValue as ObservableCollection<object>;
                        if (newValueCollection != null && newValueCollection.Count == 3)
                        {
                            // If the month or year is changed in Picker
                            if (!object.Equals((e.OldValue as IList)[0], (e.NewValue as IList)[0]))
                                IsItemChanged = true;

                            if (!object.Equals((e.OldValue as IList)[1], (e.NewValue as IList)[1]))
                                IsItemChanged = true;
                        }
                    }

                    if (IsItemChanged)
                    {
                        var days = new ObservableCollection<object>();

                        //Populate days
                        int year = int.Parse((e.NewValue as IList)[0].ToString());
                        int month = int.Parse((e.NewValue as IList)[1].ToString());

                        // Example: a selection of 2023 and 2 gives DaysInMonth 28, so days holds
                        // "01" to "28".
                        for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++)
                        {
                            if (day < 10)
                                days.Add("0" + day.ToString());
                            else
                                days.Add(day.ToString());
                        }

                        // Copies the new selection so its day can be replaced without touching
                        // e.NewValue.
                        ObservableCollection<object> newDate = new ObservableCollection<object>();
                        foreach (var item in e.NewValue as IList)
                        {
                            newDate.Add(item);
                        }

                        if (days.Count > 0)
                        {
                            Date.RemoveAt(2);
                            Date.Insert(2, days);
                        }

                        // A day that still exists, e.g. "15" when moving to February, is kept. If
                        // this assignment raises SelectionChanged again, year and month match and
                        // no rebuild follows.
                        if ((Date[2] as IList).Contains(newDate[2]))
                        {
                            this.SelectedItem = newDate;
                            return;
                        }

                        // Otherwise the day is clamped to the month's last day: "31" moved to
                        // February 2023 becomes "28".
                        newDate[2] = (Date[2] as IList)[(Date[2] as IList).Count - 1];
                        this.SelectedItem = newDate;
                    }

                }
            });

        }
    }
}
