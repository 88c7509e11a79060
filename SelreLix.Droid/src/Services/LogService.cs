/*
 * Writes log entries to text files under the public app data directory, one folder per level and
 * one file per local day, as Log/<level>/yyyyMMdd.txt, and can read or delete them again. Each
 * entry is a header line naming the level, then lines for time, app build and version, platform
 * and device, then the message and a blank line. GetLogs uses that header to split files back into
 * entries. When the IFileService or its path is missing, writes return an empty string, GetLogs
 * returns null and DeleteLogs returns false.
 */
using SelreLix.Core.Services;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SelreLix.Droid.Services.LogService))]

namespace SelreLix.Droid.Services
{
    public class LogService : ILogService
    {
        #region ILogService 멤버
        protected IFileService _fileService;

        public LogService()
        {
            // This is null if no IFileService is registered, and every method that uses it checks
            // for that.
            _fileService = global::Xamarin.Forms.DependencyService.Get<IFileService>();
        }

        /// <summary>
        /// 로그파일 디버그메시지
        /// </summary>
        /// <param name="debugMessage"></param>
        /// <returns></returns>
        public string WriteDebug(string debugMessage)
        {
            // Debug 로그 파일 저장
            return WriteCommonLog(LogLevel.Debug, debugMessage);
        }

        /// <summary>
        /// 로그파일 에러메시지
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public string WriteError(Exception ex, string handler = "")
        {
            // The entry is the header block, a "Handled by" line (just "Handled by " when handler
            // is empty), the exception chain, and a blank separator line.
            var _logBuilder = CreateMessage(LogLevel.Error);
            // Handler 
            _logBuilder.AppendLine("Handled by " + handler);
            // Exception
            AppendException(_logBuilder, ex);
            _logBuilder.AppendLine();
            // 메시지 
            return WriteLog(LogLevel.Error, _logBuilder.ToString());//Error 로그 파일 저장
        }

        /// <summary>
        /// 로그파일 정보메시지
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public string WriteInfo(string info)
        {
            return WriteCommonLog(LogLevel.Info, info);
        }

        /// <summary>
        /// 로그파일 경고메시지
        /// </summary>
        /// <param name="warn"></param>
        /// <returns></returns>
        public string WriteWarn(string warn)
        {
            return WriteCommonLog(LogLevel.Warn, warn);
        }

        public IEnumerable<string> GetLogs(LogLevel logLevel)
        {
            if (_fileService == null)
                return null;

            var path = _fileService.PublicAppDataDirectory;
            if (string.IsNullOrEmpty(path))
                return null;

            // This is the folder layout WriteLog uses, for example <path>/Log/Error for
            // LogLevel.Error.
            string folderPath = Path.Combine(path, "Log", logLevel.ToString());
            if (Directory.Exists(folderPath) == false)
                return null;

            List<string> list = new List<string>();

            string header = GetHeader(logLevel);

            // sb is started afresh for each file, so each entry is added once.
            StringBuilder sb = new StringBuilder();

            DirectoryInfo di = new DirectoryInfo(folderPath);
            foreach (FileInfo fi in di.GetFiles("*.txt"))
            {
                sb = new StringBuilder();
                try
                {
                    using (StreamReader reader = fi.OpenText())
                    {
                        var s = reader.ReadToEnd();
                        // Empty lines are dropped, so the blank separators vanish, and each entry
                        // gets one blank line back when it is added.
                        var spl = s.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var a in spl)
                        {
                            // A line containing the header starts a new entry and flushes the
                            // previous one. Lines before the first header form an entry of their
                            // own, and a message line that contains the header text splits its
                            // entry. Example: two Info blocks in one file give two list items.
                            if (a.Contains(header))
                            {
                                if (sb.Length > 0)
                                {
                                    sb.AppendLine();
                                    list.Add(sb.ToString());
                                }
                                sb = new StringBuilder();
                            }
                            sb.AppendLine(a);
                        }

                        // Flushes the file's last entry, so no entry spans two files.
                        if (sb.Length > 0)
                        {
                            sb.AppendLine();
                            list.Add(sb.ToString());
                        }
                    }
                }
                catch (Exception)
                {
                    // An unreadable file is skipped, and reading goes on with the next one.
                    continue;
                }
            }

            // The list is empty when the folder holds no .txt files or none of them has content.
            return list;
        }

        public bool DeleteLogs(LogLevel logLevel)
        {
            if (_fileService == null)
                return false;

            var path = _fileService.PublicAppDataDirectory;
            if (string.IsNullOrEmpty(path))
                return false;

            string folderPath = Path.Combine(path, "Log", logLevel.ToString());
            // A missing folder leaves nothing to delete, which counts as success.
            if (Directory.Exists(folderPath) == false)
                return true;

            try
            {
                DirectoryInfo di = new DirectoryInfo(folderPath);
                foreach (FileInfo fi in di.GetFiles("*.txt"))
                {
                    fi.Delete();
                }
            }
            catch(Exception)
            {
                // Returns false at the first file that cannot be deleted, and files already
                // deleted stay deleted.
                return false;
            }

            return true;
        }
        #endregion

        #region 비공개 메서드
        protected string WriteCommonLog(LogLevel logLevel, string message)
        {
            var _logBuilder = CreateMessage(logLevel);
            // 메시지 
            _logBuilder.AppendLine(message);
            _logBuilder.AppendLine();
            // WriteDebug, WriteInfo and WriteWarn share this layout: header block, message, blank
            // line.
            return WriteLog(logLevel, _logBuilder.ToString());
        }

        /// <summary>
        /// Exception Log
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="ex"></param>
        private static void AppendException(StringBuilder sb, Exception ex)
        {
            if (ex != null)
            {
                sb.AppendLine("---------- Message ----------");
                sb.AppendLine(ex.Message);
                sb.AppendLine("---------- StackTrace ----------");
                sb.AppendLine(ex.StackTrace);
                // Recurses through InnerException, so each nested exception adds its own Message
                // and StackTrace sections, outermost first. A null exception adds nothing.
                AppendException(sb, ex.InnerException);
            }
        }

        protected StringBuilder CreateMessage(LogLevel logLevel)
        {
            var _logBuilder = new StringBuilder();

            _logBuilder.AppendLine(GetHeader(logLevel));
            // Uses local time in the current culture's default format.
            _logBuilder.AppendLine("Time : " + DateTime.Now.ToString());
            _logBuilder.AppendLine("App Build: " + VersionTracking.CurrentBuild + ", App Version: " + VersionTracking.CurrentVersion);
            _logBuilder.AppendLine(String.Format("Platform: {0}, OS Version: {1}", DeviceInfo.Platform, DeviceInfo.VersionString));
            _logBuilder.AppendLine("Device Model: " + DeviceInfo.Model + ", Name: " + DeviceInfo.Name);

            return _logBuilder;
        }

        /// <summary>
        /// 실제 로그기록
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logLevel"></param>
        /// <returns></returns>
        public string WriteLog(LogLevel logLevel, string message)
        {
            // Returns the written text on success and an empty string on any failure, so callers
            // can tell the two apart.
            if (string.IsNullOrEmpty(message))
                return string.Empty;

            if (_fileService == null)
                return string.Empty;

            var path = _fileService.PublicAppDataDirectory;
            if (string.IsNullOrEmpty(path))
                return string.Empty;

            string logPath = Path.Combine(path, "Log", logLevel.ToString());
            if (!Directory.Exists(logPath))
            {
                try
                {
                    Directory.CreateDirectory(logPath);
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }

            try
            {
                // The file name comes from the local date at write time, so an entry written after
                // midnight goes into the next day's file. AppendAllText creates the file when it
                // does not exist.
                var filePath = Path.Combine(logPath, DateTime.Now.ToString("yyyyMMdd") + ".txt");
                File.AppendAllText(filePath, message, Encoding.UTF8);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return message;
        }

        protected string GetHeader(LogLevel level)
        {
            // GetLogs matches this exact text, so changing it stops files written with the old
            // text from being split into entries.
            return string.Format("---------- {0} ----------", level);
        }
        #endregion
    }
}
