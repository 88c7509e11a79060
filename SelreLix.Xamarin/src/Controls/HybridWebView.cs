using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SelreLix.Xamarin.Controls
{
    /// <summary>
    /// A WebView whose page can call back into the app: the page's script action reaches
    /// ActionCommand (through InvokeAction, called by the platform renderer), and the app runs
    /// script in the page through the EvaluateJavascript / ExecuteJSMethod functions the view hands
    /// to its binding source (OneWayToSource).
    /// </summary>
    public class HybridWebView : WebView
    {
        public static readonly BindableProperty UserAgentProperty =
            BindableProperty.Create(nameof(UserAgent), typeof(string), typeof(HybridWebView), default(string));

        public static readonly BindableProperty JavaScriptEnabledProperty =
            BindableProperty.Create(nameof(JavaScriptEnabled), typeof(bool), typeof(HybridWebView), true);

        public static readonly BindableProperty ActionCommandProperty =
            BindableProperty.Create(nameof(ActionCommand), typeof(ICommand), typeof(HybridWebView), default(ICommand));

        public static readonly BindableProperty EvaluateJavascriptProperty =
            BindableProperty.Create(nameof(EvaluateJavascript), typeof(Func<string, Task<string>>), typeof(HybridWebView), default(Func<string, Task<string>>), BindingMode.OneWayToSource);

        public static readonly BindableProperty ExecuteJSMethodProperty =
            BindableProperty.Create(nameof(ExecuteJSMethod), typeof(Func<string, Task<string>>), typeof(HybridWebView), default(Func<string, Task<string>>), BindingMode.OneWayToSource);

        /// <summary>
        /// User-Agent the page is loaded with.
        /// </summary>
        public string UserAgent
        {
            get => (string)GetValue(UserAgentProperty);
            set => SetValue(UserAgentProperty, value);
        }

        public bool JavaScriptEnabled
        {
            get => (bool)GetValue(JavaScriptEnabledProperty);
            set => SetValue(JavaScriptEnabledProperty, value);
        }

        /// <summary>
        /// Runs when the page's script calls the app's action; the parameter is the text the
        /// script passed.
        /// </summary>
        public ICommand ActionCommand
        {
            get => (ICommand)GetValue(ActionCommandProperty);
            set => SetValue(ActionCommandProperty, value);
        }

        /// <summary>
        /// Runs a script in the page and gives back its result.
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript
        {
            get => (Func<string, Task<string>>)GetValue(EvaluateJavascriptProperty);
            set => SetValue(EvaluateJavascriptProperty, value);
        }

        /// <summary>
        /// Calls a script method of the page, e.g. "appChangeDay()", and gives back its result.
        /// </summary>
        public Func<string, Task<string>> ExecuteJSMethod
        {
            get => (Func<string, Task<string>>)GetValue(ExecuteJSMethodProperty);
            set => SetValue(ExecuteJSMethodProperty, value);
        }

        public HybridWebView()
        {
            EvaluateJavascript = EvaluateJavaScriptAsync;
            ExecuteJSMethod = EvaluateJavaScriptAsync;
        }

        /// <summary>
        /// Called when the page's script invokes the app's action.
        /// </summary>
        public void InvokeAction(string data)
        {
            var command = ActionCommand;
            if (command != null && command.CanExecute(data))
            {
                command.Execute(data);
            }
        }
    }
}
