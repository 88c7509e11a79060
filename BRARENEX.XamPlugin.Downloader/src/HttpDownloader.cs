/*
 * Downloads a URI's response body into a local file over HTTP. DownloadFileAsync first calls
 * CheckFile, which may stop the download or create the missing parent folder, and then copies the
 * response stream into the file.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace BRARENEX.XamPlugin.Downloader {
    
    public static class HttpDownloader {

        public static async Task DownloadFileAsync(string fileUri, string filePath, int timeoutSeconds = 100, bool isOverwrite = false) {

            // An existing file with isOverwrite false ends the call quietly, with no exception.
            if (!CheckFile(filePath, isOverwrite))
                return;

            using (HttpClient httpClient = new HttpClient()) {
                httpClient.Timeout = TimeSpan.FromSeconds(timeoutSeconds);

                // File.Create truncates any existing file, so overwriting needs no prior delete.
                using (var sourceStream = await httpClient.GetStreamAsync(fileUri))
                using (var destinationStream = File.Create(filePath))
                    await sourceStream.CopyToAsync(destinationStream);
            }
        }

        static bool CheckFile(string filePath, bool isOverwrite) {
            if (!isOverwrite && File.Exists(filePath))
                return false;

            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            return true;
        }
    }
}
