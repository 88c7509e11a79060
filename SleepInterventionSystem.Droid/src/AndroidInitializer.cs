/*
 * Registers Android implementations of the shared service interfaces in the Prism container when
 * the App built in MainActivity runs its platform initializer. Types given by class through
 * Register get their instance from the container. WeChat, user dialogs, keep-live and JPush
 * notifications are registered as ready-made instances. The file service is also added to
 * Xamarin.Forms DependencyService, so code that resolves it either way finds the same
 * implementation class. The keep-live instance reads Platform.CurrentActivity, so an activity must
 * already be initialized with Xamarin.Essentials before this runs.
 */
using Acr.UserDialogs;
using KeepLiveBinding.Services;
using SelreLix.Core.IO.File;
using SelreLix.Core.Net;
using SelreLix.Core.Services;
using SelreLix.Xamarin.Device;
using Prism;
using Prism.Ioc;
using WeChat.Android;
using WeChat.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using IFileService = SelreLix.Core.IO.File.IFileService;

namespace SleepInterventionSystem.Droid
{
    public class AndroidInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<IWeChatHelper>(WeChatHelper.GetInstance()); ;
            containerRegistry.Register<IFileService, SelreLix.Droid.IO.File.FileService>();
            containerRegistry.Register<INotifyService, SelreLix.Droid.Services.NotifyService>();
            containerRegistry.Register<IScreenService, SelreLix.Droid.Device.ScreenService>();
            containerRegistry.Register<IDownloadService, SelreLix.Droid.Net.DownloadService>();
            // Registering the same implementation here as well lets DependencyService.Get callers
            // resolve IFileService without going through the Prism container.
            DependencyService.Register<IFileService, SelreLix.Droid.IO.File.FileService>();
            containerRegistry.RegisterInstance<IUserDialogs>(UserDialogs.Instance);
            // This runs during LoadApplication in MainActivity.OnCreate, after
            // Xamarin.Essentials.Platform.Init has set the current activity, so its Application is
            // available here.
            containerRegistry.RegisterInstance<IKeepLiveService>(new KeepLiveService_Droid { Application = Platform.CurrentActivity.Application
                , Title = "e睡眠", Content = "运行中", Icon = Resource.Drawable.ic_launcher });
            containerRegistry.Register<IBluetoothService, SelreLix.Droid.Services.BluetoothService>();
            containerRegistry.RegisterInstance(typeof(SelreLix.Notification.JPush.Core.INotificationService), SelreLix.Notification.JPush.Droid.NotificationService.Instance);
        }
    }
}
