using System.Windows.Input;
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 切换主题页面
    /// </summary>
    public class AnimationPageViewModel : ViewModelBase
    {
        public ICommand ChangeThemeCommand { get; }

        public AnimationPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "切换主题";
            ChangeThemeCommand = new Command(() =>
            {
                ThemeHelper.ChangeTheme(ThemeHelper.CurrentTheme.ToLower() == "light" ? "Dark" : "Light");
            });
        }
    }
}
