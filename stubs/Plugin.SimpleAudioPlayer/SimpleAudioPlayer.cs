// Stand-in for the Plugin.SimpleAudioPlayer package (not the package itself): a player that plays no
// sound; it keeps what was loaded, whether it is playing, and its volume.
using System;
using System.IO;

namespace Plugin.SimpleAudioPlayer
{
    public interface ISimpleAudioPlayer : IDisposable
    {
        double Volume { get; set; }
        bool IsPlaying { get; }

        bool Load(Stream audioStream);
        void Play();
        void Pause();
    }

    public static class CrossSimpleAudioPlayer
    {
        public static ISimpleAudioPlayer CreateSimpleAudioPlayer() => new SilentAudioPlayer();
    }

    class SilentAudioPlayer : ISimpleAudioPlayer
    {
        byte[] audio;
        double volume = 0.5;

        public double Volume
        {
            get => volume;
            set => volume = Math.Max(0, Math.Min(1, value));
        }

        public bool IsPlaying { get; private set; }

        public bool Load(Stream audioStream)
        {
            IsPlaying = false;
            var copy = new MemoryStream();
            audioStream.CopyTo(copy);
            audio = copy.ToArray();
            return audio.Length > 0;
        }

        public void Play()
        {
            if (audio != null) IsPlaying = true;
        }

        public void Pause() => IsPlaying = false;

        public void Dispose()
        {
            IsPlaying = false;
            audio = null;
        }
    }
}
