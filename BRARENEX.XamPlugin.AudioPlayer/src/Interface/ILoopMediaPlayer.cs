/*
 * Contract for a platform player: load a file path, start or pause it, set volume, and release it.
 */
namespace BRARENEX.XamPlugin.AudioPlayer.Interface
{
    public interface ILoopMediaPlayer
    {
        string FilePath { get; set; }
        double Volume { get; set; }

        void Load(string filePath);
        void Start();
        void Pause();
        void Release();
    }
}
