/*
 * File contract: a local path for a filename, three folder paths, and a copy from one path to
 * another that reports success as a bool.
 */
namespace SelreLix.Core.IO.File
{
    public interface IFileService
    {

        string GetLocalFilePath(string filename);

        string SDCardFolder { get; }

        string ShareFolder { get; }

        string DownloadFolder { get; }

        bool Copy(string originalPath, string destPath);

    }
}
