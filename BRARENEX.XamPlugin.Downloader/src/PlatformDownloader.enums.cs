/*
 * Lists two download choices, HttpDownloader and PlatformDownloader, as enum values.
 */
namespace BRARENEX.XamPlugin.Downloader {
    public enum DownloaderType {
        HttpDownloader,
        PlatformDownloader
    }
}
