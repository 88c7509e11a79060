/*
 * Shows a card whose title label depends on whether a UserModel is bound through the User bindable
 * property. Setting User triggers a static callback that passes the change to the instance, which
 * moves the PropertyChanged subscription from the old model to the new one and then refreshes the
 * label.
 */
using System.ComponentModel;
using SleepInterventionSystem.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIPCard : ContentView
    {
        /// <summary>
        /// The default is null and binding is one-way; OnUserPropertyChanged runs after each value
        /// change.
        /// </summary>
        public static readonly BindableProperty UserProperty = BindableProperty.Create(nameof(User), typeof(UserModel), typeof(VIPCard), null, BindingMode.OneWay, null, OnUserPropertyChanged);

        private static void OnUserPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VIPCard card)
            {
                card.OnUserChanged(oldValue as UserModel, newValue as UserModel);
            }
        }

        private void OnUserChanged(UserModel oldUser, UserModel newUser)
        {
            if (oldUser != null)
            {
                // Detaching the previous model's handler stops that model from keeping a reference
                // to this card.
                oldUser.PropertyChanged -= _user_PropertyChanged;
            }

            if (newUser != null)
            {
                newUser.PropertyChanged += _user_PropertyChanged;
            }

            // User already holds newUser at this point, so Update sees the new value.
            Update();
        }

        public UserModel User
        {
            get => (UserModel)GetValue(UserProperty);
            set => SetValue(UserProperty, value);
        }

        public VIPCard()
        {
            InitializeComponent();
        }

        private void _user_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Update()
        {
            // A null User selects the first title; any non-null user gets the second, whatever its
            // properties hold.
            if (User == null)
            {
                LabelTitle.Text = "成为会员";
            }
            else
            {
                LabelTitle.Text = "普通会员";
            }
        }
    }
}
