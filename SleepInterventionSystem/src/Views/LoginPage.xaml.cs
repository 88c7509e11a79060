/*
 * Login page code-behind. The constructor loads the XAML and takes the view model from the binding
 * context. It then adds an Apple sign-in image on iOS 13 or later, and shows the WeChat control
 * only when the WeChat app is installed. Both that image and Button_SignIn run the view model's
 * AppleSignInCommand. Resizing the background image rescales the logo's position and height.
 */
using System;
using System.ComponentModel;
using SelreLix.IO.Xamarin.BLE;
using Prism;
using SleepInterventionSystem.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SleepInterventionSystem.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    /// <summary>
    /// 登录重构，按照原型图添加了微信登录
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        private LoginPageViewModel _vm;

        public LoginPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // This must follow InitializeComponent, which sets the binding context; anything other
            // than a LoginPageViewModel makes the cast fail.
            _vm = (LoginPageViewModel)this.BindingContext;
            _vm.PropertyChanged += LoginPage_PropertyChanged;
            CreateAppleSignInButton();
            wechat.IsVisible = _vm._weChatHelper.IsWXAppInstalled;
        }

        /// <summary>
        /// 动态设置获取组件图片
        /// </summary>
        private void CreateAppleSignInButton()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major >= 13)
            {
                Image siginIcon = new Image() { Aspect =Aspect.AspectFit, Source = "icon_appleSignIn" };
                TapGestureRecognizer tap = new TapGestureRecognizer();
                // The path resolves against the image's inherited binding context, which is this
                // page's view model.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding() { Path="AppleSignInCommand"});
                siginIcon.GestureRecognizers.Add(tap);
                containerLoginButton.Children.Add(siginIcon);
            }
        }

        private void Button_SignIn(object sender, EventArgs e)
        {
            if (_vm.AppleSignInCommand.CanExecute(null))
            {
                _vm.AppleSignInCommand.Execute(null);
            }
        }

        private void LoginPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void Image_SizeChanged(object sender, EventArgs e)
        {
            var image = sender as Image;
            // This skips the size events raised before layout gives the image a positive size.
            if(image != null && image.Width > 0 && image.Height > 0)
            {
                // Both values scale with the image height, so a height of 609 gives a top margin
                // of 444 and a logo height of 330, and 1218 gives 888 and 660.
                logo.Margin = new Thickness(0, image.Height*444/609, 0, 0);
                logo.HeightRequest = 330 * image.Height / 609;
            }
        }
    }
}
