/*
 * Hands a download to an IPlatformDownloader resolved through the Xamarin.Forms DependencyService,
 * after CheckFile decides whether to go ahead. When overwriting, CheckFile deletes the existing
 * file and creates the missing parent folder, so the implementation receives a path with no
 * existing file.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BRARENEX.XamPlugin.Downloader {
    
    public static class PlatformDownloader {

        public static async Task DownloadFileAsync(string fileUri, string filePath, bool isOverwrite = false) {

            if (!CheckFile(filePath, isOverwrite))
                return;

            var downloader = DependencyService.Get<IPlatformDownloader>();
            await downloader.DownloadAsync(fileUri, filePath);
        }

        static bool CheckFile(string filePath, bool isOverwrite) {
            if (!isOverwrite && File.Exists(filePath))
                return false;

            // Unlike HttpDownloader, which truncates through File.Create, this deletes the old
            // file before the platform call.
            if (isOverwrite && File.Exists(filePath))
                File.Delete(filePath);

            var directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            return true;
        }
    }

    public interface IPlatformDownloader {
        Task DownloadAsync(string fileUri, string filePath);
    }
}
