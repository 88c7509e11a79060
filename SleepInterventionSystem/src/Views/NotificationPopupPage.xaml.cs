/*
 * Builds a popup whose layout depends on navigation parameters. On first navigation it reads an
 * info object and a page type. A plain popup makes the image tappable, and the tap runs the bound
 * ClickCommand. Every other type adds cancel and confirm buttons, and the feedback type also adds
 * a rating control above them.
 */
using FFImageLoading.Forms;
using Prism;
using Prism.Navigation;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.ViewModels;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ContentPage = Rg.Plugins.Popup.Pages.PopupPage;

namespace SleepInterventionSystem.Views {
    public partial class NotificationPopupPage : ContentPage, INavigationAware, INavigatedAware {
        private NotificationPopupInfo info;
        private NotificationPageType notificationPageType;

        public NotificationPopupPage () {
            InitializeComponent ();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters) {
            // Controls are built only on New navigation, so returning to this page does not add a
            // second set of buttons or a second rating.
            if (parameters.GetNavigationMode () == NavigationMode.New) {
                // Both parameters must be present, otherwise no extra controls are added.
                if (parameters.TryGetValue ("Info", out info) && parameters.TryGetValue ("NotificationPageType", out notificationPageType)) {
                    if (notificationPageType == NotificationPageType.Popup) {
                        var tapGestureRecognizer = new TapGestureRecognizer ();
                        tapGestureRecognizer.SetBinding (TapGestureRecognizer.CommandProperty, "ClickCommand");
                        cachedImage.GestureRecognizers.Add (tapGestureRecognizer);
                    } else {
                        // Any non-Popup type gets the buttons, but only PopupWithFeedback also
                        // gets the rating.
                        if (notificationPageType == NotificationPageType.PopupWithFeedback) {
                            var rating = new Syncfusion.SfRating.XForms.SfRating {
                                ItemSize = 27,
                                ItemSpacing = 5,
                                RatingSettings = Application.Current.Resources["RatingSettings"] as Syncfusion.SfRating.XForms.SfRatingSettings,
                                ReadOnly = false,
                                Style = Application.Current.Resources["SfRatingStyle"] as Style
                            };

                            // The rating value is bound to Level on the binding context.
                            rating.SetBinding (Syncfusion.SfRating.XForms.SfRating.ValueProperty, "Level");
                            rating.Margin = App.ScreenService.M["0-0-0-20"];
                            // The rating is added to Root before the button grid, so it comes
                            // first among Root's children.
                            Root.Children.Add (rating);
                        }


                        // The two columns use default sizing, so the buttons split the width
                        // equally.
                        var grid = new Grid {
                            ColumnDefinitions = new ColumnDefinitionCollection {
                            new ColumnDefinition(),
                            new ColumnDefinition()
                        }
                        };

                        var cancelButton = new Syncfusion.XForms.Buttons.SfButton {
                            Style = Application.Current.Resources["SfButtonStyle"] as Style,
                            Text = "取消"
                        };
                        cancelButton.SetBinding (SfButton.CommandProperty, "CancelCommand");
                        Grid.SetColumn (cancelButton, 0);
                        grid.Children.Add (cancelButton);

                        var okButton = new Syncfusion.XForms.Buttons.SfButton {
                            Style = Application.Current.Resources["SfButtonStyle"] as Style,
                            Text = "确定"
                        };
                        // The confirm button reuses ClickCommand, the same command the image tap
                        // runs in a plain popup.
                        okButton.SetBinding (SfButton.CommandProperty, "ClickCommand");
                        Grid.SetColumn (okButton, 1);
                        grid.Children.Add (okButton);

                        Root.Children.Add (grid);
                        // Root is made visible only in this branch, so a plain popup keeps Root's
                        // visibility as the XAML sets it.
                        Root.IsVisible = true;
                    }
                }
                // The image is set for every page type.
                cachedImage.Source = info.image;
            }
        }
    }
}
