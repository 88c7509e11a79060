using Android.OS;
using Android.Util;

using SelreLix.Core.IO.File;

using Java.IO;

using System;
using System.IO;
using System.Linq;

namespace SelreLix.Droid.IO.File
{
    /// <summary>
    /// Resolves storage paths: primary external, removable SD card, Downloads and app documents.
    /// </summary>
    public class FileService : IFileService
    {
        /// <summary>
        /// The primary shared storage is returned even when nothing is mounted there.
        /// </summary>
        public string SDCardFolder
        {
            get
            {
                //SD 카드가 없으면 기본 내장SD인 InternalStorage를 리턴
                string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                return path;
            }
        }

        //확장SD 경로가 SD카드1이면 SD카드1값 가져옴

        public string ShareFolder
        {
            get
            {
                //SDCard가 Mount된것이 확인되면 외장SD카드 경로를 가져옴
                if (Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted)
                {
                    //안드로이드 OS 3.0이상 4.4 이하 버전은 /proc/mounts 파일에서 external storage 정보를 체크한다.
                    //안드로이드 OS 4.4 이상부터는 /proc/mounts 파일에 접근이 불가능하므로 Context.getExternalFilesDirs 함수를 이용해서 정보를 체크한다.
                    var sdCardPath = GetExternalSdCardPath();
                    // /proc/mounts is tried first; app storage directories are used when it gives
                    // nothing.
                    if (string.IsNullOrWhiteSpace(sdCardPath))
                    {
                        sdCardPath = GetExternalSdCardPathEx();
                    }

                    // Returns null rather than an empty string when no SD card is found.
                    if (!string.IsNullOrWhiteSpace(sdCardPath))
                    {
                        return sdCardPath;
                    }
                }

                //외장SD카드 확인 실패시 NULL 리턴
                return null;
            }
        }

        public string DownloadFolder
        {
            get
            {
                if (Android.OS.Environment.ExternalStorageState == Android.OS.Environment.MediaMounted)
                {
                    // Only returned while primary storage is mounted; otherwise null.
                    return Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
                }

                return null;
            }
        }

        /// <summary>
        /// A missing source counts as success; any existing destination is overwritten.
        /// </summary>
        public bool Copy(string originalPath, string destPath)
        {
            try
            {
                if (System.IO.File.Exists(originalPath))
                    System.IO.File.Copy(originalPath, destPath, true);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public string GetLocalFilePath(string filename)
        {
            // MyDocuments maps to the app's private files directory on Android.
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), filename);
        }
        
        /// <summary>
        /// ExternalSdCard 경로를 가져오는 부분 file: ex) [/storage/extSdCard]
        /// </summary>
        /// <returns></returns>
        private static string GetExternalSdCardPath()
        {
            // Never returns null; an empty string means not found.
            var sdCardPath = ParseProcMounts(ReadProcMounts());

            if (!string.IsNullOrWhiteSpace(sdCardPath))
            {
                return sdCardPath;
            }

            return string.Empty; // default
        }

        /// <summary>
        /// 파일을 읽어오는 부분
        /// </summary>
        /// <returns></returns>
        private static string ReadProcMounts()
        {
            Log.Info("ExternalSDStorageHelper", "Attempting to read '/proc/mounts' to see if there's an external SD card reference");

            try
            {
                // Reading can fail on newer versions; the error is logged and an empty string
                // returned.
                return System.IO.File.ReadAllText("/proc/mounts");
            }
            catch (Exception ex)
            {
                Log.Error("ExternalSDStorageHelper", $"Exception: {ex}\r\nMessage: {ex.Message}\r\nStack Trace: {ex.StackTrace}");
            }

            return string.Empty;
        }

        /// <summary>
        /// Parse ProcMounts - '/proc/mounts' 에서 externl sd card 경로를 읽어옴
        /// </summary>
        /// <param name="procMounts">'/proc/mounts' content 로 넘어오는 string 값</param>
        /// <returns></returns>
        private static string ParseProcMounts(string procMounts)
        {
            var returnParse = string.Empty;

            if (!string.IsNullOrWhiteSpace(procMounts))
            {
                // Splitting on both characters leaves empty entries, and the filter below removes
                // them.
                var mounts = procMounts.Split('\n', '\r').ToList();
                mounts.RemoveAll(s => s.IndexOf("storage", StringComparison.OrdinalIgnoreCase) < 0);
                mounts.RemoveAll(s => s.IndexOf("emulated", StringComparison.OrdinalIgnoreCase) >= 0);

                // The first line containing both "storage" and "sd" counts as the SD card mount.
                var sdPath = mounts.FirstOrDefault(s => s.IndexOf("sd", StringComparison.OrdinalIgnoreCase) >= 0);
                if (!string.IsNullOrWhiteSpace(sdPath))
                {
                    // The mount point is the first space-separated field containing "/storage/".
                    returnParse = sdPath.Split(' ').FirstOrDefault(s => s.IndexOf("/storage/", StringComparison.OrdinalIgnoreCase) >= 0);

                    if (string.IsNullOrWhiteSpace(returnParse))
                    {
                        return string.Empty; // default
                    }

                    return $"{returnParse}";
                }
            }

            return returnParse;
        }
        
        /// <summary>
        /// 확장SD인 가져옴  <see cref="https://stackoverflow.com/questions/21064567/detect-external-sd-card-in-android-4-4-2"/>
        /// </summary>
        /// <returns></returns>
        private static string GetExternalSdCardPathEx()
        {
            // Index 0 is primary storage; index 1 is taken as the removable card.
            var folders = Android.App.Application.Context.GetExternalFilesDirs(null);
            // GetExternalFilesDirs can return null entries, such as an unmounted card; folders[1]
            // is then null and an empty string is returned.
            if (folders.Any())
            {
                if (folders.Length <= 1)
                    return string.Empty;
                else
                    return folders[1]?.AbsolutePath ?? string.Empty;
            }
            return string.Empty;
        }
    }
}
