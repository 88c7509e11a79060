/*
 * Download contract: StartDownload fetches a URL into a file, optionally under a directory and
 * overwriting, reports DownloadBytesProgress and returns a long. Byte counts, percent and finished
 * state are exposed as properties.
 */
using System;
using System.Threading.Tasks;

namespace SelreLix.Core.Net
{
    public interface IDownloadService
    {
        long TotalBytes { get; }

        long BytesReceived { get; }

        float PercentComplete { get; }

        string Filename { get; }

        bool IsFinished { get; }

        Task<long> StartDownload(string urlToDownload, string file, IProgress<DownloadBytesProgress> progressReporter, bool overwrite, string directory = "");

        event EventHandler PercentCompleteChanged;

    }
}
