/*
 * Tests the Android log service and file service on a fresh data root. Error entries are written
 * with the name of their handler and the messages of inner exceptions. They are read back one per
 * entry in write order, then deleted. Entries split over two day files are each read once. The
 * file service's folders and Copy are checked, including how Copy treats a missing source and a
 * missing target folder.
 */
using System;
using System.IO;
using System.Linq;
using SelreLix.Core.Services;
using Xamarin.Forms;
using Xunit;

namespace SleepInterventionSystem.Tests.Droid
{
    [Collection("App")]
    public class SelreLixDroidTests
    {
        [Fact]
        public void LogService_WritesReadsAndDeletesErrorLogs_AsAppInsertLogsUsesThem()
        {
            DroidStart.Start();
            var logService = DependencyService.Get<ILogService>();

            Assert.Null(logService.GetLogs(LogLevel.Error));
            Assert.NotEmpty(logService.WriteError(new InvalidOperationException("outer", new Exception("inner")), "BuglyHelper"));
            Assert.NotEmpty(logService.WriteError(new Exception("second"), "App"));

            var logs = logService.GetLogs(LogLevel.Error).ToList();
            Assert.Equal(2, logs.Count);
            // Entries come back in write order. The second argument shows as "Handled by" followed
            // by that name, and an inner exception's message is included.
            Assert.Contains("Handled by BuglyHelper", logs[0]);
            Assert.Contains("outer", logs[0]);
            Assert.Contains("inner", logs[0]);
            Assert.Contains("second", logs[1]);
            Assert.DoesNotContain("second", logs[0]);

            Assert.True(logService.DeleteLogs(LogLevel.Error));
            Assert.Empty(logService.GetLogs(LogLevel.Error));
        }

        [Fact]
        public void LogService_ReadsEachEntryOnce_WhenTheErrorLogsSpanTwoDays()
        {
            DroidStart.Start();
            var logService = DependencyService.Get<ILogService>();
            var folder = Path.Combine(DependencyService.Get<IFileService>().PublicAppDataDirectory, "Log", "Error");
            Directory.CreateDirectory(folder);
            // Each file holds one entry: a header line, the text, then a blank line.
            File.WriteAllText(Path.Combine(folder, "20240101.txt"), "---------- Error ----------\nfirst day\n\n");
            File.WriteAllText(Path.Combine(folder, "20240102.txt"), "---------- Error ----------\nsecond day\n\n");

            var logs = logService.GetLogs(LogLevel.Error).ToList();

            // Two files give two entries, with none read twice.
            Assert.Equal(2, logs.Count);
            Assert.Single(logs, l => l.Contains("first day"));
            Assert.Single(logs, l => l.Contains("second day"));
        }

        [Fact]
        public void FileService_GivesTheAppsFoldersAndCopiesFiles()
        {
            DroidStart.Start();
            var fileService = new SelreLix.Droid.IO.File.FileService();

            var download = fileService.DownloadFolder;
            Assert.StartsWith(fileService.SDCardFolder, download);
            Assert.Equal("Download", Path.GetFileName(download));

            Directory.CreateDirectory(download);
            var source = Path.Combine(download, "report.xlsx");
            var dest = Path.Combine(fileService.SDCardFolder, "copy.xlsx");
            File.WriteAllText(source, "one");
            File.WriteAllText(dest, "old");
            // The destination already held "old", so Copy overwrites it.
            Assert.True(fileService.Copy(source, dest));
            Assert.Equal("one", File.ReadAllText(dest));

            // A missing source gives true and creates no target file.
            Assert.True(fileService.Copy(Path.Combine(download, "missing.xlsx"), Path.Combine(download, "none.xlsx")));
            Assert.False(File.Exists(Path.Combine(download, "none.xlsx")));
            // A target folder that does not exist gives false.
            Assert.False(fileService.Copy(source, Path.Combine(download, "no-such-folder", "x.xlsx")));

            Assert.Equal("a.db", Path.GetFileName(fileService.GetLocalFilePath("a.db")));
        }
    }
}
