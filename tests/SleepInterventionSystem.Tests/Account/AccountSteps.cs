using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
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
        private static readonly Random Random = new Random();

        public static string NewPhone() { lock (Random) return "139" + Random.Next(0, 100000000).ToString("D8"); }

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

        /// <summary>The views under <paramref name="root"/> (itself included) of type T.</summary>
        public static IEnumerable<T> Find<T>(this Element root) where T : Element
        {
            if (root is T self) yield return self;
            foreach (var child in ((IElementController)root).LogicalChildren)
                foreach (var found in child.Find<T>())
                    yield return found;
        }

        /// <summary>Taps a button once its command may run (some commands refuse for 3 s after the last task).</summary>
        public static void Tap(this Host host, SfButton button)
        {
            Assert.True(host.RunUntil(() => button.Command == null || button.Command.CanExecute(button.CommandParameter), AppDriver.Timeout),
                $"the button '{button.Text}' stays disabled; on screen: {host.Screen}");
            button.SendClicked();
            host.Pump(TimeSpan.FromMilliseconds(100));
        }

        /// <summary>Taps a view through its tap gesture recognizer, as the platform does.</summary>
        public static void Tap(this Host host, View view)
        {
            var send = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            Assert.True(host.RunUntil(() => taps.Any(t => t.Command == null || t.Command.CanExecute(t.CommandParameter)), AppDriver.Timeout),
                $"the tap is refused; on screen: {host.Screen}");
            foreach (var tap in taps)
                send.Invoke(tap, new object[] { view });
            host.Pump(TimeSpan.FromMilliseconds(100));
        }

        /// <summary>Gives an entry the focus and takes it away again, as moving to the next field does.</summary>
        public static void FocusAndLeave(this Entry entry)
        {
            var key = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
            ((IVisualElementController)entry).SetValueFromRenderer(key, true);
            ((IVisualElementController)entry).SetValueFromRenderer(key, false);
        }
    }

    /// <summary>Records the lines the stand-ins write to standard output (toasts, alerts, loading) while it is open.</summary>
    internal sealed class PhoneScreen : TextWriter
    {
        private readonly TextWriter _original = Console.Out;
        private readonly List<string> _lines = new List<string>();
        private readonly StringBuilder _line = new StringBuilder();

        public PhoneScreen() { Console.SetOut(this); }

        public override Encoding Encoding => Encoding.UTF8;

        public override void Write(char value)
        {
            _original.Write(value);
            lock (_lines)
            {
                if (value == '\n') { _lines.Add(_line.ToString().TrimEnd('\r')); _line.Clear(); }
                else _line.Append(value);
            }
        }

        public IReadOnlyList<string> Lines { get { lock (_lines) return _lines.ToList(); } }

        public bool Shows(string line) => Lines.Contains(line);

        /// <summary>Pumps until <paramref name="line"/> was written.</summary>
        public void WaitFor(Host host, string line)
        {
            Assert.True(host.RunUntil(() => Shows(line), AppDriver.Timeout),
                $"'{line}' was not shown; on screen: {host.Screen}; shown: {string.Join(" | ", Lines.Where(l => l.StartsWith("[")))}");
        }

        protected override void Dispose(bool disposing)
        {
            Console.SetOut(_original);
            base.Dispose(disposing);
        }
    }
}
