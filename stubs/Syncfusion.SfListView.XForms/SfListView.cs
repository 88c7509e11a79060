// Stand-in for the Syncfusion.SfListView.XForms package (not the package itself): SfListView as a Xamarin.Forms
// view that lays out one row per item of ItemsSource from ItemTemplate (or a DataTemplateSelector), the
// selected row from SelectedItemTemplate, selects a row on a tap, and raises Loaded once its rows are made.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode
    {
        None,
        Height
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public class ListViewLoadedEventArgs : EventArgs
    {
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty SelectedItemTemplateProperty =
            BindableProperty.Create(nameof(SelectedItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty SelectionBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.Default, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty ItemSizeProperty =
            BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 40d, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty AutoFitModeProperty =
            BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None, propertyChanged: OnRowsChanged);

        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(Orientation), typeof(SfListView), Orientation.Vertical, propertyChanged: OnRowsChanged);

        readonly StackLayout rows = new StackLayout { Spacing = 0 };
        bool loaded;

        public event EventHandler<ListViewLoadedEventArgs> Loaded;

        public SfListView()
        {
            Content = new ScrollView { Content = rows };
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate SelectedItemTemplate
        {
            get { return (DataTemplate)GetValue(SelectedItemTemplateProperty); }
            set { SetValue(SelectedItemTemplateProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public Color SelectionBackgroundColor
        {
            get { return (Color)GetValue(SelectionBackgroundColorProperty); }
            set { SetValue(SelectionBackgroundColorProperty, value); }
        }

        /// <summary>Height of each row (width when horizontal) while AutoFitMode is None.</summary>
        public double ItemSize
        {
            get { return (double)GetValue(ItemSizeProperty); }
            set { SetValue(ItemSizeProperty, value); }
        }

        public AutoFitMode AutoFitMode
        {
            get { return (AutoFitMode)GetValue(AutoFitModeProperty); }
            set { SetValue(AutoFitModeProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>Makes the rows from startIndex to endIndex anew (-1, -1: all of them).</summary>
        public void RefreshListViewItem(int startIndex = -1, int endIndex = -1, bool canReload = false)
        {
            var items = Items();
            if (startIndex < 0 || endIndex < 0 || rows.Children.Count != items.Count)
            {
                BuildRows();
                return;
            }
            for (int i = startIndex; i <= endIndex && i < items.Count; i++)
            {
                rows.Children[i] = MakeRow(items[i]);
            }
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= listView.ItemsCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += listView.ItemsCollectionChanged;
            listView.BuildRows();
        }

        static void OnRowsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfListView)bindable).BuildRows();
        }

        void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildRows();
        }

        List<object> Items()
        {
            var items = new List<object>();
            if (ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                    items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// All rows are built at once, and any change of a property or of the collection rebuilds
        /// every row, unlike Syncfusion's SfListView, which makes views only for the rows in sight
        /// and reuses them.
        /// </summary>
        void BuildRows()
        {
            rows.Orientation = Orientation == Orientation.Horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical;
            rows.Children.Clear();
            foreach (var item in Items())
                rows.Children.Add(MakeRow(item));
            if (!loaded && ItemsSource != null)
            {
                loaded = true;
                Loaded?.Invoke(this, new ListViewLoadedEventArgs());
            }
        }

        View MakeRow(object item)
        {
            bool selected = SelectedItem != null && Equals(item, SelectedItem);
            var template = selected && SelectedItemTemplate != null ? SelectedItemTemplate : ItemTemplate;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, this);

            object content = template?.CreateContent();
            if (content is ViewCell cell)
            {
                cell.BindingContext = item;
                content = cell.View;
            }
            var row = new ContentView { BindingContext = item, Content = content as View ?? new Label { Text = item?.ToString() } };
            if (selected)
                row.BackgroundColor = SelectionBackgroundColor;
            if (AutoFitMode == AutoFitMode.None)
            {
                if (Orientation == Orientation.Horizontal)
                    row.WidthRequest = ItemSize;
                else
                    row.HeightRequest = ItemSize;
            }
            row.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    if (IsEnabled)
                        SelectedItem = item;
                })
            });
            return row;
        }
    }
}
