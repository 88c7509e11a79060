/*
 * Wraps a non-empty file path and derives lowercase name keys from it, which the view models
 * compare to tell tracks apart.
 */
using System;
using System.IO;

namespace BRARENEX.XamPlugin.AudioPlayer.Model
{
    public class Audio
    {
        public string FilePath { get; private set; }

        public string FileName
        {
            get
            {
                var result = Path.GetFileNameWithoutExtension(FilePath);
                result = result.ToLower();

                return result;
            }
        }

        public string FileNameWithoutPrefix
        {
            get
            {
                // Drops the first character of the lowercased name, e.g. "Abeep" gives "abeep" and
                // then "beep".
                var result = FileName.Remove(0, 1);
                return result;
            }
        }

        public Audio(string filePath)
        {
            // Null and empty paths are both rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException();
            }

            FilePath = filePath;
        }
    }
}
