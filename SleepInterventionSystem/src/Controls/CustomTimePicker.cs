/*
 * Builds a two-column hour and minute picker on top of SfPicker. The constructor creates the Hour
 * and Minute lists, fills them, nests both inside Time and binds Time as the picker's ItemsSource.
 * Setting Headers passes the column titles on to ColumnHeaderText through a property-changed
 * callback.
 */
using System.Collections.ObjectModel;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;

namespace SleepInterventionSystem.Controls
{
    //Customized Time Picker using the Syncfusion Picker base to show time(hh:mm), such as 23:09
    public class CustomTimePicker : SfPicker
    {
        /// <summary>
        /// Each inner collection of Time is one picker column, with Hour first and Minute second.
        /// </summary>
        public ObservableCollection<object> Time { get; set; }
        internal ObservableCollection<object> Hour { get; set; }
        internal ObservableCollection<object> Minute { get; set; }

        public CustomTimePicker()
        {
            // These collections must exist before PopulateDateCollection runs, because it clears
            // them.
            Time = new ObservableCollection<object>();
            Hour = new ObservableCollection<object>();
            Minute = new ObservableCollection<object>();
            //Populate the Hour and Minute
            PopulateDateCollection(0, 23, 0, 59);
            //Assign the Time to ItemsSource of Picker
            ItemsSource = Time;
            //Assign the CustomHeader's
            Headers = new ObservableCollection<string>(){"小时","分钟" };
            HeaderText = "选择时间";
            ShowFooter = true;
            ShowHeader = true;
            ShowColumnHeader = true;
        }

        //To Populate the Time, Hour and Minute
        public void PopulateDateCollection(int startHour, int endHour, int startMinute, int endMinute)
        {
            //Clear the Collections
            Time.Clear();
            Hour.Clear();
            Minute.Clear();

            // Both bounds are inclusive, so 0 to 23 gives 24 hours. Values are unpadded strings,
            // so 9 shows as "9", and a start above the end leaves that column empty.
            for (int i = startHour; i <= endHour; i++)
            {
                Hour.Add(i.ToString());
            }

            for (int j = startMinute; j <= endMinute; j++)
            {
                Minute.Add(j.ToString());
            }
            //Add the Hour and Minute to Time collection
            Time.Add(Hour);
            Time.Add(Minute);
        }

        #region Bindable Property
        public ObservableCollection<string> Headers
        {
            get { return (ObservableCollection<string>)GetValue(HeadersProperty); }
            set { SetValue(HeadersProperty, value); }
        }

        public static readonly BindableProperty HeadersProperty =
            BindableProperty.Create("Headers", typeof(ObservableCollection<string>), typeof(CustomTimePicker),
            null, BindingMode.OneWay, null, OnHeadersPropertyChanged, null, null, null);

        /// <summary>
        /// This runs whenever Headers changes. The constructor's assignment replaces the null
        /// default, so the column headers are set during construction.
        /// </summary>
        static void OnHeadersPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CustomTimePicker timePicker)
                timePicker.ColumnHeaderText = timePicker.Headers;
        }
        #endregion
    }
}
