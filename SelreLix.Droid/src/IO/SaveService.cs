/*
 * Writes a memory stream to a file and replaces any file already there. A null directory falls
 * back to the external storage root, and a missing directory is created. The whole buffer from
 * ToArray is written whatever the stream position, and I/O errors reach the caller.
 */
using Java.IO;

using SelreLix.Droid.IO.File;
using SelreLix.Xamarin.IO;

using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SelreLix.Droid.IO.SaveService))]

namespace SelreLix.Droid.IO
{
    public class SaveService : ISave
    {
        #region ISaveService 멤버
        public void SaveFile(System.IO.MemoryStream stream, string fileName, string directory)
        {
            directory = directory ?? new FileService().SDCardFolder;
            if(System.IO.Directory.Exists(directory) == false)
            {
                System.IO.Directory.CreateDirectory(directory);
            }

            //저장 경로  
            Java.IO.File mFile = new Java.IO.File(directory, fileName);

            if (mFile.Exists()) mFile.Delete();

            FileOutputStream mFileOutputStream = new FileOutputStream(mFile);
            mFileOutputStream.Write(stream.ToArray());
            mFileOutputStream.Flush();
            mFileOutputStream.Close();
        }
        #endregion
    }
}
