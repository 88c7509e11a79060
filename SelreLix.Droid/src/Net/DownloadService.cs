using Android.App;
using Android.Database;
using Android.Net;

using SelreLix.Core.Net;

using System;
using System.IO;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace SelreLix.Droid.Net
{
    /// <summary>
    /// Downloads through the system DownloadManager and polls its progress once a second.
    /// </summary>
    public class DownloadService : IDownloadService
    {
        #region IDownloadService 멤버

        public long TotalBytes { get; private set; }        
        public long BytesReceived { get; private set; }        
        public float PercentComplete
        {
            get
            {
                // TotalBytes is -1 until the server reports a size, so the result is only meaningful
                // once the total is known.
                return (float)BytesReceived / (float)TotalBytes;
            }
        }

        public event EventHandler PercentCompleteChanged;
        public string Filename { get; private set; }
        public bool IsFinished
        {
            get
            {
                // Reports true once the received count matches the reported total.
                return BytesReceived == TotalBytes;
            }
        }

        /// <summary>
        /// Returns the final byte count; the loop runs until the download succeeds or fails.
        /// </summary>
        public async Task<long> StartDownload(string urlToDownload, string file, IProgress<DownloadBytesProgress> progressReporter, bool overwrite, string directory = "")
        {
            var downloadResult = 0L;
            // set up
            await Task.Run(async () =>
            {
                bool isDownloaded = false;
                long bytesReceived = 0;
                BytesReceived = 0;
                TotalBytes = -1;

                // use Android's download manager                
                var downloadManager = (DownloadManager)Platform.CurrentActivity.GetSystemService(Android.Content.Context.DownloadService);

                // create download request
                var request = new DownloadManager.Request(Android.Net.Uri.Parse(urlToDownload));
                // set where the file should be downloaded
                var fi = new FileInfo(file);
                // The file goes under the public external directory named by directory; only the
                // name part of file is used.
                request.SetDestinationInExternalPublicDir(directory, fi.Name);
                if (fi.Name.Contains(".apk"))
                {
                    // The package MIME type lets the installer open a downloaded APK.
                    request.SetMimeType("application/vnd.android.package.archive");
                }

                // One query is reused; SetFilterById is called again on each pass with the same
                // id.
                var query = new DownloadManager.Query();

                // start downloading
                var id = downloadManager.Enqueue(request);
                // loop until it's done
                while (!isDownloaded)
                {
                    // the potentially paused download                    
                    var cursor = downloadManager.InvokeQuery(query.SetFilterById(id));

                    // got a null cursor at some points so have to check for this
                    if (cursor != null)
                    {
                        // check
                        if (cursor.MoveToFirst())
                        {
                            // get the current byte count
                            bytesReceived = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnBytesDownloadedSoFar));

                            // get the total byte count
                            var totalbyte = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnTotalSizeBytes));
                            TotalBytes = totalbyte;
                            BytesReceived = bytesReceived;

                            // calculate progress
                            if (progressReporter != null)
                            {
                                // Sizes are read with GetInt, so counts above about 2 GB overflow;
                                // the total is -1 until the server reports a size.
                                var bytesProgress = new DownloadBytesProgress(urlToDownload, bytesReceived, totalbyte);
                                progressReporter.Report(bytesProgress);
                            }

                            // if it's done break
                            var status = cursor.GetInt(cursor.GetColumnIndex(DownloadManager.ColumnStatus));
                            if (status == (int)DownloadStatus.Successful)
                            {
                                // On success the received count is set to the total so the result
                                // reflects the full size.
                                bytesReceived = totalbyte;
                                BytesReceived = totalbyte;
                                isDownloaded = true;
                            }
                            else if (status == (int)DownloadStatus.Failed)
                            {
                                isDownloaded = true;
                            }
                        }

                        // close cursor
                        cursor.Close();
                    }

                    // wait a little to check again
                    await Task.Delay(1000);
                }
                // 다운로드 처리 결과값
                downloadResult = bytesReceived;
            });

            return downloadResult;
        }
        #endregion
    }
}
