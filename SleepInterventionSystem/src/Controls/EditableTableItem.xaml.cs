/*
 * A table row view with an optional icon, a title, a swappable content view and a foot line,
 * exposed as bindable properties for XAML. Changes to Source and ContentControl run static
 * callbacks that update ShowIcon and the Root children. The constructor points the child elements'
 * bindings at the control itself and adds a tap gesture that forwards to Command, gated by
 * CanTouch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditableTableItem : ContentView
    {
        #region SourceProperty
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(EditableTableItem), null, BindingMode.OneWay, null, OnSourcePropertyChanged);

        /// <summary>
        /// Keeps ShowIcon in step with Source, so assigning null hides the icon and any image shows
        /// it. A direct ShowIcon assignment holds only until Source changes again.
        /// </summary>
        private static void OnSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EditableTableItem item)
            {
                item.ShowIcon = item.Source != null;
            }
        }

        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        #endregion

        #region ShowIconProperty
        public static readonly BindableProperty ShowIconProperty = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(EditableTableItem), null, BindingMode.OneWay, null);
        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }
        #endregion

        #region TitleProperty
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TableItem), null, BindingMode.OneWay, null);
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region ContentControlProperty
        public static readonly BindableProperty ContentControlProperty = BindableProperty.Create(nameof(ContentControl), typeof(View), typeof(EditableTableItem), null, BindingMode.OneWay, null, OnContentControlPropertyChanged);

        /// <summary>
        /// Swaps the hosted view inside Root, so at most one ContentControl from this property sits
        /// there at a time.
        /// </summary>
        private static void OnContentControlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is EditableTableItem item)
            {
                // The Contains check skips removal when the old view was never added or was
                // already taken out, so nothing else in Root is touched.
                if (oldValue is View oldView && item.Root.Children.Contains(oldValue))
                {
                    item.Root.Children.Remove(oldView);
                }

                // A null new value only clears the old view, which leaves column 2 empty.
                if (newValue is View newView)
                {
                    // The column is set before the view is added so it lands in column 2 of Root,
                    // not column 0.
                    Grid.SetColumn(newView, 2);
                    item.Root.Children.Add(newView);
                }
            }
        }

        public View ContentControl
        {
            get { return (View)GetValue(ContentControlProperty); }
            set { SetValue(ContentControlProperty, value); }
        }
        #endregion

        #region ShowFootLineProperty
        public static readonly BindableProperty ShowFootLineProperty = BindableProperty.Create(nameof(ShowFootLine), typeof(bool), typeof(EditableTableItem), true, BindingMode.OneWay, null);
        public bool ShowFootLine
        {
            get { return (bool)GetValue(ShowFootLineProperty); }
            set { SetValue(ShowFootLineProperty, value); }
        }
        #endregion

        #region FootLineOpacityProperty
        public static readonly BindableProperty FootLineOpacityProperty = BindableProperty.Create(nameof(FootLineOpacity), typeof(double), typeof(EditableTableItem), 1.0d, BindingMode.OneWay, null);
        public double FootLineOpacity
        {
            get { return (double)GetValue(FootLineOpacityProperty); }
            set { SetValue(FootLineOpacityProperty, value); }
        }
        #endregion

        #region CanTouchProperty
        /// <summary>
        /// Read only by the tap gate in the constructor, so false blocks taps without clearing
        /// Command.
        /// </summary>
        public static readonly BindableProperty CanTouchProperty = BindableProperty.Create(nameof(CanTouch), typeof(bool), typeof(EditableTableItem), true, BindingMode.OneWay, null);
        public bool CanTouch
        {
            get { return (bool)GetValue(CanTouchProperty); }
            set { SetValue(CanTouchProperty, value); }
        }
        #endregion

        #region CommandProperty
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EditableTableItem), null, BindingMode.OneWay, null);
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        #endregion

        public EditableTableItem()
        {
            InitializeComponent();

            // Without this, bindings on these elements would resolve against an inherited
            // BindingContext, such as a page view model, instead of this control's properties.
            ImageIcon.BindingContext = LabelTitle.BindingContext = FootLine.BindingContext = this;
            // Xamarin's tap recognizer checks CanExecute before Execute, so a tap reaches Command
            // only when it is set, its CanExecute(null) is true and CanTouch is true. For example,
            // with a valid Command and CanTouch false, a tap does nothing. The parameter passed is
            // always null.
            GestureRecognizers.Add(new TapGestureRecognizer() { Command = new DelegateCommand(() => { Command?.Execute(null); }, () => { return Command != null && Command.CanExecute(null) && CanTouch; }) });
        }
    }
}
