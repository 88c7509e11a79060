/*
 * Service with settable Title and Content strings and explicit Start and Stop calls.
 */
namespace SelreLix.Core.Services
{
    public interface IKeepLiveService
    {
        string Title { get; set; }

        string Content { get; set; }

        void Start();

        void Stop();
    }
}
