using System;
using System.Linq;
using System.Reflection;
using AndroidHost;
using SleepInterventionSystem.Controls;
using SleepInterventionSystem.Tests.Backend;
using SleepInterventionSystem.Tests.Start;
using SleepInterventionSystem.Views;
using Syncfusion.SfPicker.XForms;
using System.Collections.ObjectModel;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Account
{
    /// <summary>What a user does on the account pages: type, tick, tap; and what the phone then shows (toasts, alerts).</summary>
    internal static class AccountSteps
    {
        /// <summary>On LoginPage: types the number, asks for a code and types it in; the code sent is returned.</summary>
        public static string RequestCode(Host host, PhoneScreen screen, BackendServer server, LoginPage page, string phone)
        {
            page.Find<MobilePhoneEntry>().Single().Find<BorderlessEntry>().Single().Text = phone;
            var tracking = page.FindByName<TrackingButton>("btnTracking");
            host.Tap(tracking);
            screen.WaitFor(host, "[toast] 短信验证码已发送。");
            Assert.Equal("已发送 (30秒)", tracking.Text);
            var code = server.CodeSentTo(phone);
            page.FindByName<BorderlessEntry>("MobilePhone").Text = code;
            return code;
        }

        /// <summary>On LoginPage: signs in with the number (the agreement ticked).</summary>
        public static void SignIn(Host host, PhoneScreen screen, BackendServer server, string phone)
        {
            var page = host.WaitFor<LoginPage>();
            RequestCode(host, screen, server, page, phone);
            page.Find<CheckBox>().Single().IsChecked = true;
            host.Tap(page.FindByName<SfButton>("btnLogin"));
        }

        /// <summary>On UpdateUserInfoPage: fills the profile with the pickers and saves it.</summary>
        public static void FillProfile(Host host, string nickName = "小明")
        {
            var page = host.WaitFor<UpdateUserInfoPage>();
            var items = page.Find<EditableTableItem>().ToList();
            page.Find<BorderlessEntry>().Single().Text = nickName;
            SfPicker.QueueChoice("男");
            host.Tap(items.Single(i => i.Title == "性    别"));
            SfPicker.QueueChoice(new ObservableCollection<object> { "1990", "3", "08" });
            host.Tap(items.Single(i => i.Title == "生    日"));
            SfPicker.QueueChoice(new ObservableCollection<object> { "城市", "大城市" });
            host.Tap(items.Single(i => i.Title == "居住地"));
            host.Tap(page.Find<SfButton>().Single(b => b.Text == "保存"));
        }

        /// <summary>Gives an entry the focus and takes it away again, as moving to the next field does.</summary>
        public static void FocusAndLeave(this Entry entry)
        {
            var key = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
            ((IVisualElementController)entry).SetValueFromRenderer(key, true);
            ((IVisualElementController)entry).SetValueFromRenderer(key, false);
        }
    }
}
