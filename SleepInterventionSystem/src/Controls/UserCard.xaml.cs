/*
 * Shows a user's photo, name, masked phone number and validity date on a card, or login
 * placeholders when no user is set. Assigning User moves the PropertyChanged subscription from the
 * old model to the new one and redraws the card. Afterwards, only changes to the model's ValidDate
 * redraw it. Every redraw is queued on the main thread.
 */
using System;
using System.ComponentModel;
using FFImageLoading.Transformations;
using SleepInterventionSystem.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserCard : ContentView
    {
        public static readonly BindableProperty UserProperty =
            BindableProperty.Create("User", typeof (UserModel), typeof (UserCard),
                default(UserModel), defaultBindingMode: BindingMode.OneWay,
                propertyChanged: OnUserPropertyChanged);

        static void OnUserPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as UserCard)?.OnUserChanged(oldValue as UserModel,
                newValue as UserModel);
        }

        void OnUserChanged(UserModel oldUser, UserModel newUser)
        {
            if (oldUser != null)
            {
                // Unsubscribing stops the old model from redrawing this card and from holding a
                // reference to it through its event.
                oldUser.PropertyChanged -= _user_PropertyChanged;
            }

            if (newUser != null)
            {
                newUser.PropertyChanged += _user_PropertyChanged;
            }

            Update();
        }

        public UserModel User
        {
            get => (UserModel) GetValue(UserProperty);
            set => SetValue(UserProperty, value);
        }

        public UserCard()
        {
            // This call must come first, because ImageUser and its first transformation are
            // created from the XAML; the border width then comes from the screen service.
            InitializeComponent();
            ((CircleTransformation) ImageUser.Transformations[0]).BorderSize =
                App.ScreenService.PX["15"];
        }

        private void _user_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties of the same model leave the card as it is until User is
            // reassigned.
            if (e.PropertyName == "ValidDate")
            {
                Update();
            }
        }

        private void Update()
        {
            // Queuing on the main thread lets a model raise PropertyChanged from another thread
            // and still update the UI safely.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (User == default(UserModel))
                {
                    ImageUser.Source = "UserPage_User_Photo_Default";
                    LabelUserName.Text = "立即登录";
                    LabelMobilePhone.Text = "";
                    LabelValidDate.Text = "登录后可享受更多特权";
                }
                else
                {
                    if (!String.IsNullOrEmpty(User.UserLogo))
                    {
                        ImageUser.Source = User.UserLogo;
                    }
                    else
                    {
                        ImageUser.Source = "UserPage_User_Photo_Default";
                    }

                    LabelUserName.Text = User.Name;
                    if (!String.IsNullOrEmpty(User.MobilePhone))
                    {
                        if (User.MobilePhone.Length == 11)
                        {
                            // An 11-character number such as 13812345678 keeps its first three and
                            // last four characters, giving （138****5678）.
                            LabelMobilePhone.Text = $"（{User.MobilePhone.Substring(0, 3)}****{User.MobilePhone.Substring(7, 4)}）";
                        }
                    }
                    else
                    {
                        LabelMobilePhone.Text = "";
                    }
                    // The validity label stays empty on iOS or when ValidDate is empty.
                    LabelValidDate.Text = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS || String.IsNullOrEmpty(User.ValidDate) ? "" : $"有效期至 {User.ValidDate}";
                }
            });
        }
    }
}
