/*
 * Builds the device list page and keeps its visuals in step with the stored device settings. On
 * first launch for version 18, the constructor hides the navigation bar and appends a title label
 * and a skip button. That button's text and style depend on whether any stored device has an
 * EndPoint, and ResetButton repeats the same choice when the page is reached by back navigation.
 * Separately, the mattress image and its upgrade marker are set from the view model's MattressDS
 * and then updated from its PropertyChanged events.
 */
using Prism.Navigation;

namespace SleepInterventionSystem.Views {
    
    
    public partial class DeviceListPage : global::Xamarin.Forms.ContentPage, global::Prism.Navigation.INavigationAware, global::Prism.Navigation.INavigatedAware {
        
        /// <summary>
        /// Created only on the first-launch path; ResetButton dereferences it without a null check,
        /// which is safe only because OnNavigatedTo tests the same flag before calling it.
        /// </summary>
        private global::Syncfusion.XForms.Buttons.SfButton btnSkip;

        public DeviceListPage() {
            this.InitializeComponent();
            if (SleepInterventionSystem.Helpers.Settings.Instance.IsFirstLaunchForVersion18) {
                global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
                this.Root.Children.Add(new Xamarin.Forms.Label { Text = "设备绑定", Style = ((Xamarin.Forms.Style)(Xamarin.Forms.Application.Current.Resources["LabelStyle"])), FontSize = ((double)(Xamarin.Forms.Application.Current.Resources["FontSizeLarge"])), TextColor = ((Xamarin.Forms.Color)(Xamarin.Forms.Application.Current.Resources["TitleColor"])), HorizontalOptions = Xamarin.Forms.LayoutOptions.Center, VerticalOptions = Xamarin.Forms.LayoutOptions.Center});
                // A device counts as bound when its EndPoint is non-null; one bound device is
                // enough to switch from the background-less skip link to the regular button style.
                if (global::System.Linq.Enumerable.Any(SleepInterventionSystem.Helpers.Settings.Instance.DeviceSettings, (global::SleepInterventionSystem.Helpers.DeviceSettings d) => {
                    return d.EndPoint != null;
                })) {
                    this.btnSkip = new Syncfusion.XForms.Buttons.SfButton {Text = "下一步", Style = ((Xamarin.Forms.Style)(Xamarin.Forms.Application.Current.Resources["SfButtonStyle"]))};
                    this.btnSkip.SetBinding(Syncfusion.XForms.Buttons.SfButton.CommandProperty, new Xamarin.Forms.Binding("SkipCommand"));
                    // The row index is the child count before this add, so the button goes in the
                    // row after the existing children (three children put it in row 3); this
                    // attached property only has an effect if Root is a Grid.
                    Xamarin.Forms.Grid.SetRow(btnSkip, this.Root.Children.Count);
                    this.Root.Children.Add(this.btnSkip);
                }
                else {
                    this.btnSkip = new Syncfusion.XForms.Buttons.SfButton {Text = "不绑定设备 >>", Style = ((Xamarin.Forms.Style)(Xamarin.Forms.Application.Current.Resources["NoBackgroundSfButtonStyle"]))};
                    this.btnSkip.SetBinding(Syncfusion.XForms.Buttons.SfButton.CommandProperty, new Xamarin.Forms.Binding("SkipCommand"));
                    Xamarin.Forms.Grid.SetRow(btnSkip, this.Root.Children.Count);
                    this.Root.Children.Add(this.btnSkip);
                }
            }
            // The mattress visuals are initialised only when the binding context already holds
            // this view model; otherwise the image stays unset and no change handler is attached.
            var viewModel = (base.BindingContext as SleepInterventionSystem.ViewModels.DeviceListPageViewModel);
            if (viewModel != null) {
                this.RefreshDeviceSettingsBackground(this.backgroundMattress, viewModel.MattressDS);
                // The upgrade marker shows whenever the two version values differ, not only when
                // the latest one is newer.
                this.imageUpgradeMattress.IsVisible = viewModel.MattressDS.CurrentVersion != viewModel.MattressDS.LatestVersion;
                viewModel.MattressDS.PropertyChanged += this.MattressDS_PropertyChanged;
            }
        }

        private void MattressDS_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e) {
            var settings = sender as SleepInterventionSystem.Helpers.DeviceSettings;
            if (settings != null) {
                // Only EndPoint and version changes are handled; any other property name is
                // ignored.
                if (e.PropertyName == "EndPoint") {
                    this.RefreshDeviceSettingsBackground(this.backgroundMattress, settings);
                }
                else if (e.PropertyName == "CurrentVersion" || e.PropertyName == "LatestVersion") {
                    this.imageUpgradeMattress.IsVisible = settings.CurrentVersion != settings.LatestVersion;
                }
            }
        }

        private void RefreshDeviceSettingsBackground(Xamarin.Forms.Image image, SleepInterventionSystem.Helpers.DeviceSettings deviceSettings) {
            // Builds the image file name from device type and bind state; for example, type
            // Mattress with a null EndPoint gives DeviceList_Button_Mattress_UnBind.
            image.Source = Xamarin.Forms.ImageSource.FromFile($"DeviceList_Button_{deviceSettings.DeviceType}_{(deviceSettings.EndPoint != null ? "Bind" : "UnBind")}");
        }

        public void OnNavigatedFrom(global::Prism.Navigation.INavigationParameters parameters) {
        }

        public void OnNavigatedTo(global::Prism.Navigation.INavigationParameters parameters) {
            // Only back navigation re-evaluates the button, and only under the same flag that
            // caused it to be created.
            if (parameters.GetNavigationMode() == Prism.Navigation.NavigationMode.Back && SleepInterventionSystem.Helpers.Settings.Instance.IsFirstLaunchForVersion18) {
                this.ResetButton();
            }
        }

        private void ResetButton() {
            if (global::System.Linq.Enumerable.Any(SleepInterventionSystem.Helpers.Settings.Instance.DeviceSettings, (global::SleepInterventionSystem.Helpers.DeviceSettings d) => {
                return d.EndPoint != null;
            })) {
                this.btnSkip.Text = "下一步";
                this.btnSkip.Style = ((Xamarin.Forms.Style)(Xamarin.Forms.Application.Current.Resources["SfButtonStyle"]));
            }
            else {
                this.btnSkip.Text = "不添加设备 >>";
                this.btnSkip.Style = ((Xamarin.Forms.Style)(Xamarin.Forms.Application.Current.Resources["NoBackgroundSfButtonStyle"]));
            }
        }
    }
}
