// Stand-in for Prism (Prism.Forms; not the package itself): alerts through the page's own DisplayAlert, so
// the platform (here its stand-in) shows and answers them. A service that belongs to no page uses the page
// shown (the top popup, else the page under it).
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Services
{
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);
        Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);
    }

    public class PageDialogService : IPageDialogService
    {
        public Page Page { get; set; }

        Page GetPage()
        {
            return Page ?? (Page)PopupNavigation.Instance.PopupStack.LastOrDefault() ?? PageUtilities.GetCurrentPage(Application.Current);
        }

        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            return GetPage().DisplayAlert(title, message, cancelButton);
        }

        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton)
        {
            return GetPage().DisplayAlert(title, message, acceptButton, cancelButton);
        }
    }
}
