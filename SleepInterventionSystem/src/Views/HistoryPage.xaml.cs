/*
 * Shows a web report for the stored UUID in a hybrid web view and keeps it current when the page
 * becomes active or the user pulls to refresh. Prism sets IsActive, and a change of this bindable
 * property raises IsActiveChanged and, on activation, calls Refresh. Refresh loads the report URL,
 * reloading an unchanged URL only when the static Reload flag is set. It then asks the view model
 * to change the theme.
 */
using System;
using SleepInterventionSystem.ViewModels;
using Prism.Mvvm;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;

namespace SleepInterventionSystem.Views
{
    /// <summary>
    /// 历史Page。
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage : ContentPage, IActiveAware
    {
        /// <summary>
        /// 是否需要刷新。
        /// </summary>
        public static bool Reload { get; set; }

        /// <summary>
        /// IsActive可绑定属性。
        /// </summary>
        public static readonly BindableProperty IsActiveProperty =
            BindableProperty.Create(nameof(IsActive), typeof(bool), typeof(HistoryPage), default(bool), propertyChanged: OnIsActivePropertyChanged);

        /// <summary>
        /// IsActiveChanged。
        /// </summary>
        public event EventHandler IsActiveChanged;

        /// <summary>
        /// 当IsActiveProperty改变时。
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private static void OnIsActivePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as HistoryPage)?.RaiseIsActiveChanged();
        }

        /// <summary>
        /// Gets or sets the is active.
        /// </summary>
        /// <value>The is active.</value>
        public bool IsActive
        {
            // The value is stored in IsActiveProperty, so bindings and Prism both go through the
            // bindable property.
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }

        public HistoryPage()
        {
            // This creates refreshView and hybridWebView, which the handlers below use, so it must
            // run first.
            InitializeComponent();
        }

        /// <summary>
        /// 引发IsActiveChanged事件。
        /// </summary>
        protected virtual void RaiseIsActiveChanged()
        {
            // The event fires on both activation and deactivation, but only activation refreshes.
            IsActiveChanged?.Invoke(this, EventArgs.Empty);

            if (IsActive)
            {
                Refresh();
            }
        }

        /// <summary>
        /// RefreshView下拉刷新。
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void RefreshView_Refreshing(object sender, EventArgs e)
        {
            // Setting the flag makes Refresh reload the report even when its URL is unchanged.
            Reload = true;
            Refresh();
            // The spinner stops once Refresh has returned, without waiting for the page to finish
            // loading.
            refreshView.IsRefreshing = false;
        }

        /// <summary>
        /// 刷新历史记录。
        /// </summary>
        private void Refresh()
        {
            // An empty UUID means there is no report, so the view is hidden instead.
            if (!string.IsNullOrEmpty(Helpers.Settings.Instance.UUID))
            {
                hybridWebView.IsVisible = true;
                string url = $"https://reports.example/report/index.html?uuid={Helpers.Settings.Instance.UUID}#/report/SclReport";
                if (hybridWebView.Source is UrlWebViewSource urlWebViewSource)
                {
                    // On the same URL, a reload happens only when Reload is set, and the flag is
                    // cleared so it is used once. Simply reactivating the page keeps the loaded
                    // content.
                    if (urlWebViewSource.Url == url)
                    {
                        if (Reload)
                        {
                            Reload = false;
                            hybridWebView.Reload();
                        }
                    }
                    else
                    {
                        // A new UUID gives a new URL, and assigning Source loads it while leaving
                        // Reload untouched.
                        hybridWebView.Source = url;
                    }
                }
                else
                {
                    // A null or non-URL source is replaced with the report URL.
                    hybridWebView.Source = url;
                }

                ((HistoryPageViewModel)BindingContext).ChangeTheme();
            }
            else
            {
                hybridWebView.IsVisible = false;
            }
        }
    }
}
