/*
 * Exposes the signed-in user from Settings so the page can show that user's QR code.
 */
using Prism.Navigation;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;

namespace SleepInterventionSystem.ViewModels
{
    /// <summary>
    /// 我的二维码：显示当前用户的 QRCode
    /// </summary>
    public class QRCoePageViewModel : ViewModelBase
    {
        public UserModel User { get; }

        public QRCoePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "我的二维码";
            // Read once here; a later replacement of Settings.Instance.User does not reach this
            // page.
            User = Settings.Instance.User;
        }
    }
}
