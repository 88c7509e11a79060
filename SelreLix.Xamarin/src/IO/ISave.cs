using System.IO;

namespace SelreLix.Xamarin.IO
{
    /// <summary>
    /// Saves a stream to a file on the device, replacing any file of that name.
    /// </summary>
    public interface ISave
    {
        /// <param name="directory">null: the platform's default storage folder</param>
        void SaveFile(MemoryStream stream, string fileName, string directory);
    }
}
