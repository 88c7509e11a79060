// Stand-in for the Syncfusion.SfPicker.XForms package (not the package itself): SfPicker as a Xamarin.Forms
// view with the bindable properties and events the app uses. Opening it is a dialog: it writes one line to
// standard output and answers with the selection a test queued (OK), else with Cancel.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    public enum PickerMode
    {
        Default,
        Dialog
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }
    }

    /// <summary>
    /// The header, column header, footer and button texts and colors are only stored here and
    /// nothing is drawn with them, while Syncfusion's SfPicker draws them in its picker.
    /// </summary>
    public class SfPicker : View
    {
        static readonly ConcurrentQueue<object> queuedChoices = new ConcurrentQueue<object>();

        /// <summary>Queues what the user picks in the next picker opened: that picker answers OK with it.</summary>
        public static void QueueChoice(object selection)
        {
            queuedChoices.Enqueue(selection);
        }

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfPicker), null);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfPicker), null, BindingMode.TwoWay,
                propertyChanged: OnSelectedItemChanged, coerceValue: CoerceSelectedItem);

        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfPicker), false, BindingMode.TwoWay, propertyChanged: OnIsOpenChanged);

        public static readonly BindableProperty PickerModeProperty =
            BindableProperty.Create(nameof(PickerMode), typeof(PickerMode), typeof(SfPicker), PickerMode.Default);

        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(SfPicker), null);

        public static readonly BindableProperty ColumnHeaderTextProperty =
            BindableProperty.Create(nameof(ColumnHeaderText), typeof(object), typeof(SfPicker), null);

        public static readonly BindableProperty ShowHeaderProperty =
            BindableProperty.Create(nameof(ShowHeader), typeof(bool), typeof(SfPicker), true);

        public static readonly BindableProperty ShowFooterProperty =
            BindableProperty.Create(nameof(ShowFooter), typeof(bool), typeof(SfPicker), false);

        public static readonly BindableProperty ShowColumnHeaderProperty =
            BindableProperty.Create(nameof(ShowColumnHeader), typeof(bool), typeof(SfPicker), false);

        public static readonly BindableProperty HeaderBackgroundColorProperty =
            BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty ColumnHeaderBackgroundColorProperty =
            BindableProperty.Create(nameof(ColumnHeaderBackgroundColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty SelectedItemTextColorProperty =
            BindableProperty.Create(nameof(SelectedItemTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty OKButtonBackgroundColorProperty =
            BindableProperty.Create(nameof(OKButtonBackgroundColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty OKButtonTextColorProperty =
            BindableProperty.Create(nameof(OKButtonTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty CancelButtonBackgroundColorProperty =
            BindableProperty.Create(nameof(CancelButtonBackgroundColor), typeof(Color), typeof(SfPicker), Color.Default);

        public static readonly BindableProperty CancelButtonTextColorProperty =
            BindableProperty.Create(nameof(CancelButtonTextColor), typeof(Color), typeof(SfPicker), Color.Default);

        /// <summary>Raised whenever the selection changes, by the user or by code.</summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>Raised when the dialog is answered with OK.</summary>
        public event EventHandler<SelectionChangedEventArgs> OkButtonClicked;

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>One item for a single column; for several columns, one item per column.</summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public PickerMode PickerMode
        {
            get { return (PickerMode)GetValue(PickerModeProperty); }
            set { SetValue(PickerModeProperty, value); }
        }

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public object ColumnHeaderText
        {
            get { return GetValue(ColumnHeaderTextProperty); }
            set { SetValue(ColumnHeaderTextProperty, value); }
        }

        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        public bool ShowFooter
        {
            get { return (bool)GetValue(ShowFooterProperty); }
            set { SetValue(ShowFooterProperty, value); }
        }

        public bool ShowColumnHeader
        {
            get { return (bool)GetValue(ShowColumnHeaderProperty); }
            set { SetValue(ShowColumnHeaderProperty, value); }
        }

        public Color HeaderBackgroundColor
        {
            get { return (Color)GetValue(HeaderBackgroundColorProperty); }
            set { SetValue(HeaderBackgroundColorProperty, value); }
        }

        public Color ColumnHeaderBackgroundColor
        {
            get { return (Color)GetValue(ColumnHeaderBackgroundColorProperty); }
            set { SetValue(ColumnHeaderBackgroundColorProperty, value); }
        }

        public Color SelectedItemTextColor
        {
            get { return (Color)GetValue(SelectedItemTextColorProperty); }
            set { SetValue(SelectedItemTextColorProperty, value); }
        }

        public Color OKButtonBackgroundColor
        {
            get { return (Color)GetValue(OKButtonBackgroundColorProperty); }
            set { SetValue(OKButtonBackgroundColorProperty, value); }
        }

        public Color OKButtonTextColor
        {
            get { return (Color)GetValue(OKButtonTextColorProperty); }
            set { SetValue(OKButtonTextColorProperty, value); }
        }

        public Color CancelButtonBackgroundColor
        {
            get { return (Color)GetValue(CancelButtonBackgroundColorProperty); }
            set { SetValue(CancelButtonBackgroundColorProperty, value); }
        }

        public Color CancelButtonTextColor
        {
            get { return (Color)GetValue(CancelButtonTextColorProperty); }
            set { SetValue(CancelButtonTextColorProperty, value); }
        }

        /// <summary>True when ItemsSource is a list of columns (each itself a list of items).</summary>
        bool HasColumns
        {
            get { return ItemsSource is IList columns && columns.Count > 0 && columns[0] is IEnumerable && !(columns[0] is string); }
        }

        static object CoerceSelectedItem(BindableObject bindable, object value)
        {
            // A multi-column selection is kept as one collection of the column items, whatever list it was given as.
            if (value is IList list && !(value is ObservableCollection<object>) && ((SfPicker)bindable).HasColumns)
                return new ObservableCollection<object>(list.Cast<object>());
            return value;
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = (SfPicker)bindable;
            picker.SelectionChanged?.Invoke(picker, new SelectionChangedEventArgs(oldValue, newValue));
        }

        /// <summary>
        /// Setting IsOpen to true answers at once, on the calling thread, and puts IsOpen back to
        /// false before the setter returns; Syncfusion's picker instead shows its dialog, which
        /// stays open until the user presses OK or Cancel.
        /// </summary>
        static void OnIsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue)
                ((SfPicker)bindable).Answer();
        }

        void Answer()
        {
            var oldValue = SelectedItem;
            if (queuedChoices.TryDequeue(out var choice))
            {
                SelectedItem = choice;
                Console.WriteLine($"[SfPicker] {HeaderText}: {Describe(oldValue)} -> OK {Describe(SelectedItem)}");
                OkButtonClicked?.Invoke(this, new SelectionChangedEventArgs(oldValue, SelectedItem));
            }
            else
            {
                Console.WriteLine($"[SfPicker] {HeaderText}: {Describe(oldValue)} -> Cancel");
            }
            IsOpen = false;
        }

        static string Describe(object value)
        {
            if (value is IList list && !(value is string))
                return string.Join(",", list.Cast<object>());
            return value?.ToString() ?? "";
        }
    }

    public static class PickerResourceManager
    {
        /// <summary>The resources the picker takes its OK and Cancel texts from.</summary>
        public static System.Resources.ResourceManager Manager { get; set; }
    }
}
