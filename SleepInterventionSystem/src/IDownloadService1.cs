/*
 * Contract to start a download from a URL into a file, carrying version details; forcedUpdate
 * defaults to false.
 */
namespace SleepInterventionSystem
{
    public interface IDownloadService1
    {
        void StartDownload(string urlToDownload, string file, int versionCode, string versionName, string description, bool forcedUpdate = false);
    }
}
