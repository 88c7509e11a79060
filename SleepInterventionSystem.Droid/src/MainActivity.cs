/*
 * Hosts the Xamarin.Forms app as a portrait, single-task Android activity. OnCreate initializes
 * the plugins in a fixed order, loads App with AndroidInitializer so the Prism container is
 * filled, then handles any link in the launching intent and requests missing permissions. A VIEW
 * link carrying a uuid query parameter is stored in Settings and triggers an automatic login when
 * no user is signed in, and OnNewIntent repeats this for later links. A ScreenListener switches
 * Bluetooth LE scanning between low-latency and low-power modes as the screen unlocks and locks.
 * OnDestroy detaches that listener and clears JPush notifications.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using SelreLix.Droid;
using SelreLix.Droid.Device;
using Plugin.BLE;
using Prism.Ioc;
using System;

namespace SleepInterventionSystem.Droid
{
    /// <summary>
    /// Only VIEW intents matching the scheme, host and path prefix reach this activity from
    /// outside. Because of SingleTask, a link that arrives while the activity exists is delivered
    /// to OnNewIntent instead of creating a second instance.
    /// </summary>
    [IntentFilter(new[] { "android.intent.action.VIEW" },
       Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" },
       DataScheme = "sleep", DataHost = "pelmedex.com", DataPathPrefix = "/openwith")]
    [Activity(Label = "e睡眠", Icon = "@drawable/ic_launcher", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTask, Exported = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected Com.Selrania.Sofia.IBar _bar;
        private static string TAG = "MainActivity";

        private static string KEY_MSGID = "msg_id";
        private static string KEY_WHICH_PUSH_SDK = "rom_type";
        private static string KEY_TITLE = "n_title";
        private static string KEY_CONTENT = "n_content";
        private static string KEY_EXTRAS = "n_extras";
        ScreenListener listener;
        // Every read of Resources, including the FontScale assignment in OnCreate, goes through
        // DisabledDisplayDpiChange applied to the base resources.
        public override Android.Content.Res.Resources Resources
        {
            get
            {
                return base.Resources.DisabledDisplayDpiChange();
            }
        }
        public static Android.App.Activity Instance { get; private set; }
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // Set first, so code that reads Instance during the rest of initialization already
            // sees this activity.
            Instance = this;
            // Both layouts must be assigned before base.OnCreate, which is where
            // FormsAppCompatActivity inflates the tab bar and toolbar.
            TabLayoutResource = Resource.Layout.view_bottomtabbedpage_tablayout;
            ToolbarResource = Resource.Layout.view_bottomtabbedpage_toolbar;
            base.OnCreate(bundle);
            // The popup, Essentials and current-activity plugins are initialized before
            // LoadApplication. AndroidInitializer reads Platform.CurrentActivity while the App
            // builds its container, so it depends on this.
            Rg.Plugins.Popup.Popup.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            // Flags only take effect when set before Forms.Init, which is why this call comes
            // first.
            Xamarin.Forms.Forms.SetFlags(new string[]{
                "Shapes_Experimental"

            });
            Xamarin.Forms.Forms.Init(this, bundle);
            // Sets the font scale of the configuration on the returned Resources to 1.
            Resources.Configuration.FontScale = 1;
            UserDialogs.Init(this);
            // Fixes the UI culture of this thread to zh-CN, whatever the device locale is.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            // Constructing App runs AndroidInitializer.RegisterTypes. The keep-live resolve
            // further down needs that registration to exist already.
            LoadApplication(new App(new AndroidInitializer()));
            InitDataFromWeb();
            CheckAppPermissions();

            //华为低版本安卓手机无法在锁定状态下后台运行
            var manufacturer = Xamarin.Essentials.DeviceInfo.Manufacturer.ToLower();
            var majorVersion = Xamarin.Essentials.DeviceInfo.Version.Major;
            var minorVersion = Xamarin.Essentials.DeviceInfo.Version.Minor;
            // Matches only major version 5 with minor version 1 (for example 5.1.1). Version 5.0
            // or 6.0 fails the check and keeps the default keep-live mode.
            if (manufacturer.Contains("galvorio") && majorVersion == 5 && minorVersion == 1)
            {
                // 特殊处理：“华为 5.1 版本的操作系统”在锁定锁屏后停止运行，所以采用前台服务方式保持服务在后台运行
                var keepliveService = Prism.PrismApplicationBase.Current.Container.Resolve<SelreLix.Core.Services.IKeepLiveService>();
                (keepliveService as KeepLiveBinding.Services.KeepLiveService_Droid).IsGalvoRioWithAndroidLevel22 = true; // 设置为true，以前台服务启动服务
            }
            ChangeTheme();
            // Removing the handler before adding it keeps this instance subscribed only once, even
            // if this code runs again.
            Helpers.ThemeHelper.ThemeChanged -= ThemeHelper_ThemeChanged;
            Helpers.ThemeHelper.ThemeChanged += ThemeHelper_ThemeChanged;

            // The listener is kept in a field so OnDestroy can unregister it and detach both
            // handlers.
            listener = new ScreenListener(this);
            listener.Register();
            listener.ScreenLocked += Listener_ScreenLocked;
            listener.ScreenUnlock += Listener_ScreenUnlock;
        }


        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            // The new intent replaces Intent so that InitDataFromWeb reads the latest link rather
            // than the one that first launched the activity.
            Intent = intent;
            InitDataFromWeb();
        }


        private void HandleOpenClick()
        {
            string data = null;
            //获取华为平台附带的jpush信息
            if (Intent.Data != null)
            {
                data = Intent.Data.ToString();
            }
            //获取fcm jpush信息
            if (TextUtils.IsEmpty(data) && Intent.Extras != null)
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    Intent.Extras.Get(key);
                }

                data = Intent.Extras.GetString("JMessageExtra");
            }
            Toast.MakeText(this, TAG + " msg content is " + Java.Lang.String.ValueOf(data), ToastLength.Long).Show();
            if (TextUtils.IsEmpty(data))
            {
                return;
            }
            try
            {
                var jsonObject = new Org.Json.JSONObject(data);
                //获取nofity的信息 
                var msgId = jsonObject.OptString(KEY_MSGID);
                var whichPushSDK = (sbyte)jsonObject.OptInt(KEY_WHICH_PUSH_SDK);
                var title = jsonObject.OptString(KEY_TITLE);
                var content = jsonObject.OptString(KEY_CONTENT);
                var extras = jsonObject.OptString(KEY_EXTRAS);
                Toast.MakeText(this, "msgId: " + msgId + ", title: " + title + ", content: " + content + ", extras: " + extras + ", platform: " + GetPushSDKName(whichPushSDK), ToastLength.Long).Show();
                //上报被点击事件
                CN.Jpush.Android.Api.JPushInterface.ReportNotificationOpened(this, msgId, whichPushSDK);
            }
            catch (Java.Lang.Exception)
            {
            }

        }
        private String GetPushSDKName(sbyte whichPushSDK)
        {
            String name;
            switch (whichPushSDK)
            {
                case 0:
                    name = "jpush";
                    break;
                case 1:
                    name = "xiaomi";
                    break;
                case 2:
                    name = "galvorio";
                    break;
                case 3:
                    name = "meizu";
                    break;
                case 4:
                    name = "oppo";
                    break;
                case 5:
                    name = "vivo";
                    break;
                case 6:
                    name = "asus";
                    break;
                case 8:
                    name = "fcm";
                    break;
                default:
                    name = "jpush";
                    break;
            }
            return name;
        }

        private void Listener_ScreenUnlock(object sender, EventArgs e)
        {
            // Once the screen is unlocked, BLE scanning runs in low-latency mode;
            // Listener_ScreenLocked lowers it to low power while locked.
            CrossBluetoothLE.Current.Adapter.ScanMode = Plugin.BLE.Abstractions.Contracts.ScanMode.LowLatency;
        }

        private void Listener_ScreenLocked(object sender, EventArgs e)
        {
            CrossBluetoothLE.Current.Adapter.ScanMode = Plugin.BLE.Abstractions.Contracts.ScanMode.LowPower;
        }

        private void ThemeHelper_ThemeChanged(object sender, EventArgs e)
        {
            ChangeTheme();
        }

        protected void ChangeTheme()
        {
            App.Current.Resources.Keys.Contains("PrimaryBackgroundColor");
        }

        // Xamarin.Essentials receives the results first, so its pending permission requests can
        // complete before the base handler runs.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        // Being async void, this call cannot be awaited: OnCreate and OnNewIntent continue while
        // Login runs. For example, a VIEW link whose query contains uuid=abc stores "abc" in
        // Settings.UUID and logs in only when Settings.User is null.
        private async void InitDataFromWeb()
        {
            var action = Intent.Action;
            if ("android.intent.action.VIEW".Equals(action))
            {
                var queryString = Intent.Data;
                if (queryString != null)
                {
                    // The stored UUID is overwritten on every VIEW link that has data, including
                    // with null when the link has no uuid parameter.
                    Helpers.Settings.Instance.UUID = queryString.GetQueryParameter("uuid");
                    if (!string.IsNullOrEmpty(Helpers.Settings.Instance.UUID) && Helpers.Settings.Instance.User == null)
                    {
                        await Login(Helpers.Settings.Instance.UUID);
                    }
                }
                else
                {
                    Toast.MakeText(Android.App.Application.Context, "uri is null", ToastLength.Long).Show();
                }
            }
        }

        // A non-empty result.Message is treated as a failed login and shown in a long toast; a
        // null or empty Message shows nothing.
        protected async System.Threading.Tasks.Task Login(string uuid)
        {
            var result = await Helpers.WebAPIHelper.LoginAsync(uuid);
            if (!string.IsNullOrEmpty(result.Message))
            {
                Toast.MakeText(Android.App.Application.Context, "自动登录失败。" + result.Message, ToastLength.Long).Show();
            }
        }

        // Collects the permissions that are not yet granted and requests them together with
        // request code 1; when the list is empty, no request is made.
        private void CheckAppPermissions()
        {
            System.Collections.Generic.List<string> permissions = new System.Collections.Generic.List<string>();
            // Internet    
            if (PackageManager.CheckPermission(Android.Manifest.Permission.Internet, PackageName) != Android.Content.PM.Permission.Granted)
            {
                permissions.Add(Android.Manifest.Permission.Internet);
            }
            // External Storage    
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23)
            {
                if ((PackageManager.CheckPermission(Android.Manifest.Permission.ReadExternalStorage, PackageName) != Android.Content.PM.Permission.Granted)
                    || (PackageManager.CheckPermission(Android.Manifest.Permission.WriteExternalStorage, PackageName) != Android.Content.PM.Permission.Granted))
                {
                    permissions.Add(Android.Manifest.Permission.ReadExternalStorage);
                    permissions.Add(Android.Manifest.Permission.WriteExternalStorage);
                }
            }
            // 蓝牙
            if (PackageManager.CheckPermission(Android.Manifest.Permission.Bluetooth, PackageName) != Android.Content.PM.Permission.Granted
                && PackageManager.CheckPermission(Android.Manifest.Permission.BluetoothAdmin, PackageName) != Android.Content.PM.Permission.Granted)
            {
                permissions.Add(Android.Manifest.Permission.Bluetooth);
                permissions.Add(Android.Manifest.Permission.BluetoothAdmin);
            }
            if (permissions.Count > 0)
            {
                RequestPermissions(permissions.ToArray(), 1);
            }
        }

        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Request codes from 10000 to 11000 inclusive are forwarded to the "ChooseFile"
            // subscribers; any other code gets only the base handling.
            if (requestCode >= 10000 && requestCode <= 11000)
            {
                // 传递该事件给chooser file component
                Xamarin.Forms.MessagingCenter.Send<Android.App.Activity, SelreLix.Droid.Controls.ActivityResult>(this, "ChooseFile"
                    , new SelreLix.Droid.Controls.ActivityResult()
                    {
                        RequestCode = requestCode,
                        ResultCode = resultCode,
                        Data = data,
                    });
            }
        }

        public override void OnBackPressed()
        {
            // An open popup handles the back press first; the activity's own back behavior runs
            // only through the fallback action.
            Rg.Plugins.Popup.Popup.SendBackPressed(() => base.OnBackPressed());
        }

        // Releases the screen listener so its broadcasts stop reaching this destroyed activity,
        // then clears the notifications shown through the JPush service.
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (listener != null)
            {
                listener.Unregister();
                listener.ScreenLocked -= Listener_ScreenLocked;
                listener.ScreenUnlock -= Listener_ScreenUnlock;
                listener = null;
            }
            //JPush极光通知服务清除通知
            SelreLix.Notification.JPush.Droid.NotificationService.Instance.Clear();
        }
    }
}
