/*
 * Backs the monthly questionnaire page, which hosts a web view. The view supplies ExecuteJSMethod
 * for running script. Both the close button and the page's invoked action navigate back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 每月一测：问卷网页由 QuestionInfoPage 打开，网页完成后的动作和关闭按钮都返回上一页
    /// </summary>
    public class QuestionInfoPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Null until the web view control assigns it.
        /// </summary>
        private Func<string, Task<string>> executeJSMethod;
        /// <summary>
        /// 由网页控件提供，用来执行网页中的脚本
        /// </summary>
        public Func<string, Task<string>> ExecuteJSMethod
        {
            get => executeJSMethod;
            set => SetProperty(ref executeJSMethod, value);
        }

        public ICommand GoBackCommand { get; }

        public ICommand InvokeActionCommand { get; }

        public QuestionInfoPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "每月一测";
            GoBackCommand = new Command(async () =>
            {
                await NavigationService.GoBackAsync();
            }, AllowNavigation);
            // The argument from the page is ignored; any action closes the questionnaire.
            InvokeActionCommand = new Command(async (obj) =>
            {
                // Navigation runs on the main thread, so the command can be executed from any
                // thread.
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoBackAsync();
                });
            }, AllowNavigationWithArg);
        }
    }
}
