/*
 * Downloads a file through Android's system DownloadManager into the public Downloads folder, then
 * moves it to the requested path. The constructor takes the DownloadManager from the current
 * activity, so an activity must exist when the class is created. DownloadAsync runs the blocking
 * Download on a thread-pool task. Download enqueues a request and polls its status every 100 ms
 * until it succeeds or fails. The assembly attribute registers the class with the Xamarin.Forms
 * dependency service.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database;
using Plugin.CurrentActivity;

[assembly: Xamarin.Forms.Dependency(typeof(BRARENEX.XamPlugin.Downloader.Android.AndroidDownloader))]

namespace BRARENEX.XamPlugin.Downloader.Android
{
    public class AndroidDownloader : IPlatformDownloader
    {
        private DownloadManager downloadManager;
        public AndroidDownloader()
        {
            //Current activity, avaible as Plugin.CurrentActivity.CrossCurrentActivity
            downloadManager = (DownloadManager)CrossCurrentActivity.Current.Activity.GetSystemService(Context.DownloadService);
        }

        /// <summary>
        /// Only offloads the work, so callers awaiting this don't block their own thread on the
        /// polling loop.
        /// </summary>
        public Task DownloadAsync(string fileUri, string filePath)
        => Task.Run(() => Download(fileUri, filePath));

        public void Download(string fileUri, string filePath)
        {
            try
            {
                string publicStorageDirectory = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).AbsolutePath;
                if (!Directory.Exists(publicStorageDirectory))
                {
                    Directory.CreateDirectory(publicStorageDirectory);
                }

                // Only the file name of filePath is kept, so "/data/app/report.pdf" is staged as
                // "<Downloads>/report.pdf". A leftover file with that name is deleted first so the
                // download can write to it.
                string temporaryFilePath = Path.Combine(publicStorageDirectory, Path.GetFileName(filePath));

                if (File.Exists(temporaryFilePath))
                {
                    File.Delete(temporaryFilePath);
                }

                //With below instructs, you have a new request object.
                DownloadManager.Request uriRequest
                = new DownloadManager.Request(global::Android.Net.Uri.Parse(fileUri));
                // The download shows no system notification; progress is only observed by the
                // polling below.
                uriRequest.SetNotificationVisibility(DownloadVisibility.Hidden);
                uriRequest.SetDestinationUri(global::Android.Net.Uri.FromFile(new Java.IO.File(temporaryFilePath)));
                long downloadId = downloadManager.Enqueue(uriRequest);
                DownloadManager.Query myDownloadQuery = new DownloadManager.Query();
                //This code is used check the download status
                while (true)
                {
                    //I need to Query For Status Code To Check If The Download Has Completed
                    ICursor queryResult = downloadManager.InvokeQuery(myDownloadQuery.SetFilterById(downloadId));

                    if (queryResult != null)
                    {
                        if (queryResult.MoveToFirst())
                        {
                            // Per the code's own comments, status 8 means success and 16 means
                            // failure. Any other status leaves the loop polling.
                            if (queryResult.GetInt(queryResult.GetColumnIndex(DownloadManager.ColumnStatus)) is 8)
                            {
                                //Success, Break Out of While Loop
                                break;
                            }
                            else if (queryResult.GetInt(queryResult.GetColumnIndex(DownloadManager.ColumnStatus)) is 16)
                            {
                                //Failure, Throw Exception With Error Message
                                throw new Exception("DownloadStatus.Failed");
                            }
                        }
                        // A fresh cursor is queried on every pass, so each one is closed before
                        // sleeping.
                        queryResult.Close();
                    }

                    //Wait 100ms before Trying Again
                    System.Threading.Thread.Sleep(100);
                }

                // File.Move throws if the destination already exists, so any existing file at
                // filePath is removed first.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                //You can move the files into the respective directory 
                File.Move(temporaryFilePath, filePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
