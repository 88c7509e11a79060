/*
 * Lets the history page follow the app theme by running a script in the view. The view assigns
 * EvaluateJavascript, and every ThemeHelper.ThemeChanged event calls ChangeTheme.
 */
using SelreLix.Core.Services;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using System;
using System.Windows.Input;
using Syncfusion.XForms.Buttons;
using Acr.UserDialogs;
using SleepInterventionSystem.Net.Api;
using SleepInterventionSystem.Enums;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class HistoryPageViewModel : ActiveAwareViewModelBase
    {
        /// <summary>
        /// 执行js代码回调
        /// </summary>
        public Func<string, Task<string>> EvaluateJavascript { get; set; } = null;

        public ICommand InvokeActionCommand { get; }

        public HistoryPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            this.Title = "历  史";
            ThemeHelper.ThemeChanged += (sender, e) => ChangeTheme();
        }
        /// <summary>
        /// 更改历史页面样式
        /// </summary>
        internal async void ChangeTheme() 
        {
            if (EvaluateJavascript!=null)
            {
                try
                {
                    // Calls appChangeDay() when the current theme is "light" in any letter case,
                    // otherwise appChangeNight(). Nothing runs while EvaluateJavascript is
                    // unassigned, and script errors are ignored.
                    var result = await EvaluateJavascript($"{(ThemeHelper.CurrentTheme.ToLower() == "light" ? "appChangeDay()" : "appChangeNight()")}");
                    System.Console.WriteLine($"EvaluateJavascript result = {result}");                    
                }
                catch
                {
                }
            }
        }
    }
}
