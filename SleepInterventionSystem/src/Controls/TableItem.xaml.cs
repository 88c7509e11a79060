/*
 * A reusable table row control that shows an optional icon, a title and a content cell, and runs a
 * bound command when tapped. Changing Source switches the icon's visibility flag. ContentType
 * decides whether the content cell is a Label or an Image, and that view is built in code and
 * bound back to ContentValue on this control. Taps go through a Prism command that is enabled only
 * while CanTouch is true.
 */
using Prism.Commands;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableItem : ContentView
    {
        #region Bindable property
        public static readonly BindableProperty ShowIconProperty
            = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(TableItem));

        public bool ShowIcon
        {
            get => (bool)GetValue(ShowIconProperty);
            set => SetValue(ShowIconProperty, value);
        }

        public static readonly BindableProperty SourceProperty
            = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(TableItem), null, propertyChanged: OnSourcePropertyChanged);

        private static void OnSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TableItem item)
            {
                // ShowIcon is derived on every Source change, so setting Source to null hides the
                // icon. ShowIcon has no default given, so it starts false.
                item.ShowIcon = item.Source != null;
            }
        }

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public static readonly BindableProperty TitleProperty
            = BindableProperty.Create(nameof(Title), typeof(string), typeof(TableItem));

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty ContentTypeProperty
            = BindableProperty.Create(nameof(ContentType), typeof(TabItemContentType), typeof(TableItem), TabItemContentType.Text, propertyChanged: OnContentTypePropertyChanged);

        private static void OnContentTypePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TableItem item)
            {
                item.OnContentChange();
            }
        }

        /// <summary>
        /// A new view is built only when none exists yet or when the existing view's type no longer
        /// matches ContentType. For example, switching Text to Image removes the Label and adds an
        /// Image, while setting Text again leaves the Label in place.
        /// </summary>
        private void OnContentChange()
        {
            if (_contentView == null || _contentView is Label && ContentType != TabItemContentType.Text || _contentView is Image && ContentType != TabItemContentType.Image)
            {
                if (_contentView != null)
                {
                    Root.Children.Remove(_contentView);
                }
                switch (ContentType)
                {
                    case TabItemContentType.Image:
                        _contentView = new Image();
                        // The binding context is this control, so the binding finds ContentValue
                        // here rather than on the page's view model.
                        _contentView.BindingContext = this;
                        _contentView.SetBinding(Image.SourceProperty, new Binding(nameof(ContentValue)));
                        break;
                    case TabItemContentType.Text:
                        // The application resources must hold a "DefaultLabelStyle" entry by that
                        // key, because the lookup is by key.
                        _contentView = new Label { Style = (Style)Application.Current.Resources["DefaultLabelStyle"] };
                        _contentView.BindingContext = this;
                        _contentView.SetBinding(Label.TextProperty, new Binding(nameof(ContentValue)));
                        break;
                }
                _contentView.VerticalOptions = LayoutOptions.Center;
                // The content view is placed in column 2 of Root, next to the icon and title
                // declared in XAML.
                Grid.SetColumn(_contentView, 2);
                Root.Children.Add(_contentView);
            }
        }

        public TabItemContentType ContentType
        {
            get => (TabItemContentType)GetValue(ContentTypeProperty);
            set => SetValue(ContentTypeProperty, value);
        }

        /// <summary>
        /// This shares the ContentType callback, but changed values normally reach the view through
        /// its binding. The callback only rebuilds when the view type mismatches.
        /// </summary>
        public static readonly BindableProperty ContentValueProperty
            = BindableProperty.Create(nameof(ContentValue), typeof(string), typeof(TableItem), null, propertyChanged: OnContentTypePropertyChanged);

        public string ContentValue
        {
            get => (string)GetValue(ContentValueProperty);
            set => SetValue(ContentValueProperty, value);
        }

        public static readonly BindableProperty CanTouchProperty
            = BindableProperty.Create(nameof(CanTouch), typeof(bool), typeof(TableItem), true);

        public bool CanTouch
        {
            get => (bool)GetValue(CanTouchProperty);
            set => SetValue(CanTouchProperty, value);
        }

        public static readonly BindableProperty CommandProperty
            = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TableItem), null);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        #endregion

        /// <summary>
        /// This is the content view currently added to Root. OnContentChange creates and replaces
        /// it.
        /// </summary>
        private View _contentView;

        public TableItem()
        {
            InitializeComponent();
            // Only Root gets this control as its context, so the control's own BindingContext
            // stays free for the consumer's bindings.
            Root.BindingContext = this;
            // A property-changed callback does not run for a property's default value. This call
            // builds the initial Label for the default Text type.
            OnContentChange();
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new DelegateCommand(() => {
                    // The bound command runs with a null parameter. ObservesCanExecute re-queries
                    // CanTouch whenever it changes, which turns the tap on or off.
                    Command?.Execute(null);
                }).ObservesCanExecute(() => CanTouch)
            });
        }
    }
}
