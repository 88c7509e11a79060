using System;
using System.Collections.Generic;
using System.Linq;
using Lottie.Forms;
using SelreLix.Core.IO.BLE;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.ViewModels;
using SleepInterventionSystem.Views;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Devices
{
    /// <summary>
    /// The device jobs from the start, as a user does them: DeviceListPage's tiles, binding the mattress on
    /// BindDevicePage (scan, choice, BLE version and id, server binding, firmware update, voucher, stored
    /// settings), the firmware update from the list's update icon; then the paths the jobs rest on.
    /// </summary>
    [Collection("App")]
    public sealed class DeviceJobTests : IClassFixture<BackendServer>
    {
        private const string Id = "0102030405060708090A0B0C";
        private readonly BackendServer _server;

        public DeviceJobTests(BackendServer server) { _server = server; }

        /// <summary>
        /// A simulated device as DeviceStart expects it. It starts at V1.0.3, and its
        /// UpdatedVersion of 2.0.0 is what the firmware-update tests look for afterwards.
        /// </summary>
        private static Dictionary<string, object> Device(string name, string mac, string id = Id, string version = "V1.0.3") => new Dictionary<string, object>
        {
            ["Name"] = name, ["MacAddress"] = mac, ["Version"] = version, ["DeviceId"] = id, ["UpdatedVersion"] = "2.0.0",
        };

        /// <summary>Taps BindDevicePage's button through the two instruction steps; the third tap starts the search.</summary>
        private static SfButton ToSearch(DeviceStart start)
        {
            var page = start.Host.WaitFor<BindDevicePage>();
            var button = page.FindByName<SfButton>("btn");
            Assert.Equal("设备放置示意", page.Title);
            // Each tap moves to the next instruction step, and the title and button text are
            // checked in between. The third tap, which starts the search, is left to the caller so
            // it can queue dialog answers first.
            button.SendClicked();
            Assert.Equal("开启设备电源", page.Title);
            Assert.Equal("确认已开启", button.Text);
            button.SendClicked();
            Assert.Equal("连接设备", page.Title);
            Assert.Equal("开始搜索", button.Text);
            return button;
        }

        private static void OpenBindPage(DeviceStart start)
        {
            start.Host.WaitFor<DeviceListPage>();
            var vm = start.Host.ViewModel<DeviceListPageViewModel>();
            // The mattress tile is passed as the command's parameter, and the lambda waits until
            // the bind page is current.
            start.Host.Run(vm.SelectDeviceCommand, vm.MattressDS, () => start.Host.CurrentPage is BindDevicePage);
        }

        [Fact]
        public void DeviceListShowsTheTilesAndSkipOpensTheTabs()
        {
            // No simulated devices and no bound mattress.
            using var start = new DeviceStart(_server, new Dictionary<string, object>[0]);
            var list = start.Host.WaitFor<DeviceListPage>();
            var vm = start.Host.ViewModel<DeviceListPageViewModel>();
            // An unbound mattress has no EndPoint, and its tile shows the "UnBind" image.
            Assert.Null(vm.MattressDS.EndPoint);
            Assert.Equal(DeviceType.SleepBand, vm.SleepBandDS.DeviceType);
            Assert.Equal(DeviceType.EEG, vm.EEGDS.DeviceType);
            Assert.Equal("DeviceList_Button_Mattress_UnBind", ((FileImageSource)list.FindByName<Image>("backgroundMattress").Source).File);

            // The band and EEG tiles only tell what is coming.
            start.Host.Run(vm.SelectDeviceCommand, vm.SleepBandDS, () => start.Screen.Shows("[toast] 新品上市，敬请期待..."));
            Assert.IsType<DeviceListPage>(start.Host.CurrentPage);

            var skip = list.FindByName<Grid>("Root").Children.OfType<SfButton>().Last();
            Assert.Equal("不绑定设备 >>", skip.Text);
            skip.SendClicked();
            start.Host.WaitFor<HomePage>();
            Assert.Null(start.Host.Shown<DeviceListPage>());
        }

        [Fact]
        public void BindingTheMattressReadsItOverBleBindsItUpdatesItAndStoresIt()
        {
            using var start = new DeviceStart(_server, new[]
            {
                Device("TV-Mattress", "C0:11:22:33:44:55"),
                Device("EH-Mattress", "C0:11:22:33:44:66", "0F0E0D0C0B0A090807060504"),
                Device("Band-X", "C0:11:22:33:44:77"),
            });
            OpenBindPage(start);
            var button = ToSearch(start);
            // The choice of the two mattresses, the firmware offer (not forced) and the voucher.
            Acr.UserDialogs.UserDialogs.QueuedChoices.Enqueue("TV-Mattress(C0:11:22:33:44:55)");
            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("升级");
            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("是");
            button.SendClicked();
            start.Screen.WaitFor(start.Host, "设备搜索中");
            // The whole bind chain (BLE reading, server binding, update, voucher) runs before this
            // toast, hence the longer limit of 60.
            start.Screen.WaitFor(start.Host, "[toast] 成功添加设备", 60);
            start.Host.WaitFor<DeviceListPage>();

            // Single() also checks that the device choice was offered exactly once.
            var sheet = start.Screen.Lines.Single(l => l.StartsWith("ActionSheet: 发现多个设备"));
            Assert.Contains("EH-Mattress(C0:11:22:33:44:66)", sheet);
            Assert.DoesNotContain("Band-X", sheet);
            Assert.True(start.Screen.Shows("firmware update of 600 bytes answered 0"), start.Screen.Text);
            // The server's voucher answer is shown; the binding stands.
            Assert.True(start.Screen.Shows("[toast] 体验券活动已结束"), start.Screen.Text);

            // The stored mattress combines the chosen device's MAC, the id read over BLE, and the
            // updated version as both current and latest.
            var mattress = Settings.Instance.DeviceSettings.Single(d => d.DeviceType == DeviceType.Mattress);
            Assert.Equal("C0:11:22:33:44:55", ((BLEEndPoint)mattress.EndPoint).MacAddress);
            Assert.Equal(Id, mattress.UUID);
            Assert.Equal("2.0.0", mattress.CurrentVersion);
            Assert.Equal("2.0.0", mattress.LatestVersion);
            // The binding is also written to the persisted "DeviceSettings" value, not only kept
            // in memory.
            Assert.Contains(Id, Plugin.Settings.CrossSettings.Current.GetValueOrDefault("DeviceSettings", string.Empty));
            var server = start.Mattress(Id);
            Assert.Equal(Settings.Instance.UUID, server.GetProperty("owner").GetString());
            // The server's version may change after the success toast, so this polls until it does
            // or the time limit passes.
            Assert.True(start.Host.RunUntil(() => start.Mattress(Id).GetProperty("version").GetString() == "2.0.0", AppDriver.Timeout));

            var list = (DeviceListPage)start.Host.CurrentPage;
            Assert.Equal("DeviceList_Button_Mattress_Bind", ((FileImageSource)list.FindByName<Image>("backgroundMattress").Source).File);
            Assert.False(list.FindByName<AnimationView>("imageUpgradeMattress").IsVisible);
            Assert.Equal("下一步", list.FindByName<Grid>("Root").Children.OfType<SfButton>().Last().Text);
        }

        [Fact]
        public void SearchAfterLeavingAndComingBackStillBinds()
        {
            // The test's own mattress id, distinct from those of the other tests that share the
            // server.
            const string id = "2A0B0C0D0E0F101112131415";
            using var start = new DeviceStart(_server, new[] { Device("TV-Mattress", "C0:11:22:33:49:55", id) });
            OpenBindPage(start);
            var button = ToSearch(start);
            // A notification opened on the search step shows its page; back returns to the search.
            CN.Jpush.Android.Api.JPushInterface.ShowNotification(start.Host.Application, new CN.Jpush.Android.Api.NotificationMessage
            {
                NotificationId = 1, MsgId = "m1", NotificationTitle = "e睡眠", NotificationContent = "通知",
                NotificationExtras = Push.PushDriver.Extras(47, 2, "常见问题", nameof(FAQPage)),
            });
            // Opening the notification from the search step shows its page. Back must return to
            // BindDevicePage, where the button taken earlier still starts the search.
            CN.Jpush.Android.Api.JPushInterface.OpenNotification(start.Host.Application, 1);
            start.Host.WaitFor<FAQPage>();
            start.Host.Back();
            start.Host.WaitFor<BindDevicePage>();

            // With one mattress found there is no choice sheet, so only the update and voucher
            // answers are queued.
            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("升级");
            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("是");
            button.SendClicked();
            start.Screen.WaitFor(start.Host, "[toast] 成功添加设备", 60);
            Assert.Equal(id, Settings.Instance.DeviceSettings.Single(d => d.DeviceType == DeviceType.Mattress).UUID);
        }

        [Fact]
        public void UpdateIconUpdatesTheBoundMattressAndReportsTheNewVersion()
        {
            var device = Device("TV-Mattress", "C0:11:22:33:45:55", "0A0B0C0D0E0F101112131415");
            // The same device is also the bound mattress, so the app starts at V1.0.3 with 2.0.0
            // as latest, and the update icon shows.
            using var start = new DeviceStart(_server, new[] { device }, device);
            var list = start.Host.WaitFor<DeviceListPage>();
            var vm = start.Host.ViewModel<DeviceListPageViewModel>();
            var icon = list.FindByName<AnimationView>("imageUpgradeMattress");
            Assert.True(icon.IsVisible);

            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("升级");
            start.Host.Run(icon.ClickedCommand);
            // The new version comes from the update's worker; the icon hides as it is set.
            Assert.True(start.Host.RunUntil(() => vm.MattressDS.CurrentVersion == "2.0.0" && !icon.IsVisible, AppDriver.Timeout), start.Screen.Text);
            Assert.True(start.Screen.Shows("firmware update of 600 bytes answered 0"), start.Screen.Text);
            Assert.True(start.Host.RunUntil(() => start.Mattress("0A0B0C0D0E0F101112131415").GetProperty("version").GetString() == "2.0.0", AppDriver.Timeout));
            Assert.False(start.Screen.Shows("固件升级失败"), start.Screen.Text);
            // Kept for the next start: the stored settings hold the new version.
            Assert.True(start.Host.RunUntil(() => Plugin.Settings.CrossSettings.Current.GetValueOrDefault("DeviceSettings", string.Empty).Contains("\"CurrentVersion\": \"2.0.0\""), AppDriver.Timeout));
        }

        [Fact]
        public void UpdateTheMattressRefusesLeavesItsVersionAndSaysSo()
        {
            var device = Device("TV-Mattress", "C0:11:22:33:46:55", "1A0B0C0D0E0F101112131415");
            // A non-zero answer makes the simulated mattress refuse the firmware update.
            device["UpdateAnswer"] = 1;
            using var start = new DeviceStart(_server, new[] { device }, device);
            start.Host.WaitFor<DeviceListPage>();
            var vm = start.Host.ViewModel<DeviceListPageViewModel>();

            Xamarin.Forms.Platform.Android.Dialogs.QueuedChoices.Enqueue("升级");
            start.Host.Run(vm.UpgradeMattressCommand);
            start.Screen.WaitFor(start.Host, "[toast] 固件升级失败，升级固件失败，请重新升级");
            // After the refusal, both the app's record and the server's record keep the old
            // version.
            Assert.Equal("V1.0.3", vm.MattressDS.CurrentVersion);
            Assert.Equal("V1.0.3", start.Mattress("1A0B0C0D0E0F101112131415").GetProperty("version").GetString());
        }

        [Fact]
        public void SearchFindingNoMattressSaysSoAndBindsNothing()
        {
            using var start = new DeviceStart(_server, new Dictionary<string, object>[0]);
            OpenBindPage(start);
            var button = ToSearch(start);
            // With no simulated devices, the third tap's search finds nothing.
            button.SendClicked();
            start.Screen.WaitFor(start.Host, "[toast] 未搜索到设备，请确认设备已开启");
            // The button is enabled again only once the search is over, so this waits for it.
            Assert.True(start.Host.RunUntil(() => button.IsEnabled, AppDriver.Timeout));
            Assert.IsType<BindDevicePage>(start.Host.CurrentPage);
            // The mattress setting still has no EndPoint, so nothing was bound.
            Assert.Null(Settings.Instance.DeviceSettings.Single(d => d.DeviceType == DeviceType.Mattress).EndPoint);
        }

        [Fact]
        public void BluetoothThatStaysOffStopsTheSearch()
        {
            using var start = new DeviceStart(_server, new[] { Device("TV-Mattress", "C0:11:22:33:48:55") });
            OpenBindPage(start);
            var button = ToSearch(start);
            Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Disable();
            Android.Bluetooth.BluetoothAdapter.DefaultAdapter.StaysOff = true;
            button.SendClicked();
            start.Screen.WaitFor(start.Host, "[toast] 打开蓝牙失败，无法搜索到设备");
            Assert.True(start.Host.RunUntil(() => button.IsEnabled, AppDriver.Timeout));
            // The search never begins: its text was never shown.
            Assert.False(start.Screen.Shows("设备搜索中"), start.Screen.Text);
        }
    }
}
